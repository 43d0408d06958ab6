namespace dummyReader
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radPageViewMain = new Telerik.WinControls.UI.RadPageView();
            this.radPageRun = new Telerik.WinControls.UI.RadPageViewPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radButtonPlayPause = new Telerik.WinControls.UI.RadButton();
            this.imageListControls = new System.Windows.Forms.ImageList(this.components);
            this.radButtonReadNow = new Telerik.WinControls.UI.RadButton();
            this.label16 = new System.Windows.Forms.Label();
            this.numericUpDownDatafeedInterval = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxClock = new System.Windows.Forms.TextBox();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.radPageSetup = new Telerik.WinControls.UI.RadPageViewPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxInstance = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxMysqlServer = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxMysqlDatabase = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxMysqlUserid = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxMysqlPassword = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBoxDBStatus = new System.Windows.Forms.PictureBox();
            this.radButtonTestDBConnect = new Telerik.WinControls.UI.RadButton();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxFlowURL = new System.Windows.Forms.TextBox();
            this.radButtonGetDBInfo = new Telerik.WinControls.UI.RadButton();
            this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxContentGroup = new System.Windows.Forms.ComboBox();
            this.radPageWorkplace = new Telerik.WinControls.UI.RadPageViewPage();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radTextBoxAccessToken = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radSpinEditorMaxDays = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radCheckBoxRemoveLinks = new Telerik.WinControls.UI.RadCheckBox();
            this.radPageAccounts = new Telerik.WinControls.UI.RadPageViewPage();
            this.gridAccounts = new Telerik.WinControls.UI.RadGridView();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.timerDatafeed = new System.Windows.Forms.Timer(this.components);
            this.bgWorkerDatafeed = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerLoading = new System.ComponentModel.BackgroundWorker();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.radPageViewMain.SuspendLayout();
            this.radPageRun.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatafeedInterval)).BeginInit();
            this.radPageSetup.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDBStatus)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            this.radGroupBox2.SuspendLayout();
            this.radPageWorkplace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditorMaxDays)).BeginInit();
            this.radPageAccounts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccounts)).BeginInit();
            this.SuspendLayout();
            //
            // radPageViewMain
            //
            this.radPageViewMain.Controls.Add(this.radPageRun);
            this.radPageViewMain.Controls.Add(this.radPageSetup);
            this.radPageViewMain.Controls.Add(this.radPageWorkplace);
            this.radPageViewMain.Controls.Add(this.radPageAccounts);
            this.radPageViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPageViewMain.Location = new System.Drawing.Point(0, 0);
            this.radPageViewMain.Name = "radPageViewMain";
            this.radPageViewMain.SelectedIndex = 0;
            this.radPageViewMain.Size = new System.Drawing.Size(464, 361);
            this.radPageViewMain.TabIndex = 0;
            //
            // radPageRun
            //
            this.radPageRun.Controls.Add(this.groupBox1);
            this.radPageRun.Controls.Add(this.textBoxStatus);
            this.radPageRun.Name = "radPageRun";
            this.radPageRun.Text = "Run";
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.radButtonPlayPause);
            this.groupBox1.Controls.Add(this.radButtonReadNow);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.numericUpDownDatafeedInterval);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.textBoxClock);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(440, 110);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Datafeed";
            //
            // radButtonPlayPause
            //
            this.radButtonPlayPause.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radButtonPlayPause.ImageIndex = 0;
            this.radButtonPlayPause.ImageList = this.imageListControls;
            this.radButtonPlayPause.Location = new System.Drawing.Point(12, 24);
            this.radButtonPlayPause.Name = "radButtonPlayPause";
            this.radButtonPlayPause.Size = new System.Drawing.Size(110, 30);
            this.radButtonPlayPause.TabIndex = 0;
            this.radButtonPlayPause.Text = "Play / Pause";
            this.radButtonPlayPause.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.radButtonPlayPause, "Starts or stops the timed reads");
            this.radButtonPlayPause.Click += new System.EventHandler(this.radButtonPlayPause_Click);
            //
            // imageListControls
            //
            this.imageListControls.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListControls.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListControls.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageListControls.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageListControls.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageListControls.Images.Add(new System.Drawing.Bitmap(16, 16));
            //
            // radButtonReadNow
            //
            this.radButtonReadNow.Enabled = false;
            this.radButtonReadNow.Location = new System.Drawing.Point(12, 64);
            this.radButtonReadNow.Name = "radButtonReadNow";
            this.radButtonReadNow.Size = new System.Drawing.Size(110, 30);
            this.radButtonReadNow.TabIndex = 1;
            this.radButtonReadNow.Text = "Read Now";
            this.toolTip.SetToolTip(this.radButtonReadNow, "Reads the feed now");
            this.radButtonReadNow.Click += new System.EventHandler(this.buttonReadNow_Click);
            //
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(150, 31);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(90, 13);
            this.label16.TabIndex = 2;
            this.label16.Text = "Interval (minutes)";
            //
            // numericUpDownDatafeedInterval
            //
            this.numericUpDownDatafeedInterval.Location = new System.Drawing.Point(260, 28);
            this.numericUpDownDatafeedInterval.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.numericUpDownDatafeedInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDatafeedInterval.Name = "numericUpDownDatafeedInterval";
            this.numericUpDownDatafeedInterval.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownDatafeedInterval.TabIndex = 3;
            this.numericUpDownDatafeedInterval.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDownDatafeedInterval.ValueChanged += new System.EventHandler(this.numericUpDownDatafeedInterval_ValueChanged);
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(150, 71);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(70, 13);
            this.label15.TabIndex = 4;
            this.label15.Text = "Next read in";
            //
            // textBoxClock
            //
            this.textBoxClock.Location = new System.Drawing.Point(260, 68);
            this.textBoxClock.Name = "textBoxClock";
            this.textBoxClock.ReadOnly = true;
            this.textBoxClock.Size = new System.Drawing.Size(70, 20);
            this.textBoxClock.TabIndex = 5;
            this.textBoxClock.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // textBoxStatus
            //
            this.textBoxStatus.Location = new System.Drawing.Point(8, 128);
            this.textBoxStatus.Multiline = true;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.Size = new System.Drawing.Size(440, 60);
            this.textBoxStatus.TabIndex = 1;
            //
            // radPageSetup
            //
            this.radPageSetup.Controls.Add(this.groupBox5);
            this.radPageSetup.Controls.Add(this.groupBox3);
            this.radPageSetup.Controls.Add(this.radGroupBox1);
            this.radPageSetup.Controls.Add(this.radGroupBox2);
            this.radPageSetup.Name = "radPageSetup";
            this.radPageSetup.Text = "Setup";
            //
            // groupBox5
            //
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.textBoxInstance);
            this.groupBox5.Location = new System.Drawing.Point(8, 4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(440, 46);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Instance";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            //
            // textBoxInstance
            //
            this.textBoxInstance.Location = new System.Drawing.Point(100, 17);
            this.textBoxInstance.Name = "textBoxInstance";
            this.textBoxInstance.Size = new System.Drawing.Size(220, 20);
            this.textBoxInstance.TabIndex = 1;
            this.textBoxInstance.TextChanged += new System.EventHandler(this.textBoxInstance_TextChanged);
            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.textBoxMysqlServer);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.textBoxMysqlDatabase);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.textBoxMysqlUserid);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.textBoxMysqlPassword);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.pictureBoxDBStatus);
            this.groupBox3.Controls.Add(this.radButtonTestDBConnect);
            this.groupBox3.Location = new System.Drawing.Point(8, 54);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(440, 130);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "MySQL";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Server";
            //
            // textBoxMysqlServer
            //
            this.textBoxMysqlServer.Location = new System.Drawing.Point(100, 19);
            this.textBoxMysqlServer.Name = "textBoxMysqlServer";
            this.textBoxMysqlServer.Size = new System.Drawing.Size(220, 20);
            this.textBoxMysqlServer.TabIndex = 1;
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Database";
            //
            // textBoxMysqlDatabase
            //
            this.textBoxMysqlDatabase.Location = new System.Drawing.Point(100, 45);
            this.textBoxMysqlDatabase.Name = "textBoxMysqlDatabase";
            this.textBoxMysqlDatabase.Size = new System.Drawing.Size(220, 20);
            this.textBoxMysqlDatabase.TabIndex = 3;
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "User";
            //
            // textBoxMysqlUserid
            //
            this.textBoxMysqlUserid.Location = new System.Drawing.Point(100, 71);
            this.textBoxMysqlUserid.Name = "textBoxMysqlUserid";
            this.textBoxMysqlUserid.Size = new System.Drawing.Size(220, 20);
            this.textBoxMysqlUserid.TabIndex = 5;
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 100);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Password";
            //
            // textBoxMysqlPassword
            //
            this.textBoxMysqlPassword.Location = new System.Drawing.Point(100, 97);
            this.textBoxMysqlPassword.Name = "textBoxMysqlPassword";
            this.textBoxMysqlPassword.PasswordChar = '*';
            this.textBoxMysqlPassword.Size = new System.Drawing.Size(220, 20);
            this.textBoxMysqlPassword.TabIndex = 7;
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(336, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Status";
            //
            // pictureBoxDBStatus
            //
            this.pictureBoxDBStatus.Location = new System.Drawing.Point(390, 20);
            this.pictureBoxDBStatus.Name = "pictureBoxDBStatus";
            this.pictureBoxDBStatus.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxDBStatus.TabIndex = 9;
            this.pictureBoxDBStatus.TabStop = false;
            //
            // radButtonTestDBConnect
            //
            this.radButtonTestDBConnect.Location = new System.Drawing.Point(336, 92);
            this.radButtonTestDBConnect.Name = "radButtonTestDBConnect";
            this.radButtonTestDBConnect.Size = new System.Drawing.Size(96, 28);
            this.radButtonTestDBConnect.TabIndex = 10;
            this.radButtonTestDBConnect.Text = "Test DB Connect";
            this.radButtonTestDBConnect.Click += new System.EventHandler(this.buttonTestDBConnect_Click);
            //
            // radGroupBox1
            //
            this.radGroupBox1.Controls.Add(this.label2);
            this.radGroupBox1.Controls.Add(this.textBoxFlowURL);
            this.radGroupBox1.Controls.Add(this.radButtonGetDBInfo);
            this.radGroupBox1.Location = new System.Drawing.Point(8, 188);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(440, 52);
            this.radGroupBox1.TabIndex = 2;
            this.radGroupBox1.TabStop = false;
            this.radGroupBox1.Text = "Flow";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Flow URL";
            //
            // textBoxFlowURL
            //
            this.textBoxFlowURL.Location = new System.Drawing.Point(100, 21);
            this.textBoxFlowURL.Name = "textBoxFlowURL";
            this.textBoxFlowURL.Size = new System.Drawing.Size(220, 20);
            this.textBoxFlowURL.TabIndex = 1;
            //
            // radButtonGetDBInfo
            //
            this.radButtonGetDBInfo.Location = new System.Drawing.Point(336, 16);
            this.radButtonGetDBInfo.Name = "radButtonGetDBInfo";
            this.radButtonGetDBInfo.Size = new System.Drawing.Size(96, 28);
            this.radButtonGetDBInfo.TabIndex = 2;
            this.radButtonGetDBInfo.Text = "Get DB Info";
            this.radButtonGetDBInfo.Click += new System.EventHandler(this.radButtonGetDBInfo_Click);
            //
            // radGroupBox2
            //
            this.radGroupBox2.Controls.Add(this.label3);
            this.radGroupBox2.Controls.Add(this.comboBoxContentGroup);
            this.radGroupBox2.Location = new System.Drawing.Point(8, 244);
            this.radGroupBox2.Name = "radGroupBox2";
            this.radGroupBox2.Size = new System.Drawing.Size(440, 52);
            this.radGroupBox2.TabIndex = 3;
            this.radGroupBox2.TabStop = false;
            this.radGroupBox2.Text = "Content";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Content group";
            //
            // comboBoxContentGroup
            //
            this.comboBoxContentGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxContentGroup.Enabled = false;
            this.comboBoxContentGroup.Location = new System.Drawing.Point(100, 21);
            this.comboBoxContentGroup.Name = "comboBoxContentGroup";
            this.comboBoxContentGroup.Size = new System.Drawing.Size(220, 21);
            this.comboBoxContentGroup.TabIndex = 1;
            this.comboBoxContentGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxContentGroup_SelectedIndexChanged);
            //
            // radPageWorkplace
            //
            this.radPageWorkplace.Controls.Add(this.radLabel1);
            this.radPageWorkplace.Controls.Add(this.radTextBoxAccessToken);
            this.radPageWorkplace.Controls.Add(this.radLabel2);
            this.radPageWorkplace.Controls.Add(this.radSpinEditorMaxDays);
            this.radPageWorkplace.Controls.Add(this.radLabel3);
            this.radPageWorkplace.Controls.Add(this.radCheckBoxRemoveLinks);
            this.radPageWorkplace.Name = "radPageWorkplace";
            this.radPageWorkplace.Text = "Workplace";
            //
            // radLabel1
            //
            this.radLabel1.AutoSize = true;
            this.radLabel1.Location = new System.Drawing.Point(12, 19);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(73, 13);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Access token";
            //
            // radTextBoxAccessToken
            //
            this.radTextBoxAccessToken.Location = new System.Drawing.Point(100, 16);
            this.radTextBoxAccessToken.Name = "radTextBoxAccessToken";
            this.radTextBoxAccessToken.Size = new System.Drawing.Size(340, 20);
            this.radTextBoxAccessToken.TabIndex = 1;
            this.radTextBoxAccessToken.TextChanged += new System.EventHandler(this.radTextBoxAccessToken_TextChanged);
            //
            // radLabel2
            //
            this.radLabel2.AutoSize = true;
            this.radLabel2.Location = new System.Drawing.Point(12, 51);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(52, 13);
            this.radLabel2.TabIndex = 2;
            this.radLabel2.Text = "Max days";
            //
            // radSpinEditorMaxDays
            //
            this.radSpinEditorMaxDays.Location = new System.Drawing.Point(100, 48);
            this.radSpinEditorMaxDays.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.radSpinEditorMaxDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.radSpinEditorMaxDays.Name = "radSpinEditorMaxDays";
            this.radSpinEditorMaxDays.Size = new System.Drawing.Size(70, 20);
            this.radSpinEditorMaxDays.TabIndex = 3;
            this.radSpinEditorMaxDays.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.radSpinEditorMaxDays.ValueChanged += new System.EventHandler(this.radSpinEditorMaxDays_ValueChanged);
            //
            // radLabel3
            //
            this.radLabel3.AutoSize = true;
            this.radLabel3.Location = new System.Drawing.Point(180, 51);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(180, 13);
            this.radLabel3.TabIndex = 4;
            this.radLabel3.Text = "Posts older than this are not read.";
            //
            // radCheckBoxRemoveLinks
            //
            this.radCheckBoxRemoveLinks.AutoSize = true;
            this.radCheckBoxRemoveLinks.Checked = true;
            this.radCheckBoxRemoveLinks.Location = new System.Drawing.Point(100, 80);
            this.radCheckBoxRemoveLinks.Name = "radCheckBoxRemoveLinks";
            this.radCheckBoxRemoveLinks.Size = new System.Drawing.Size(200, 17);
            this.radCheckBoxRemoveLinks.TabIndex = 5;
            this.radCheckBoxRemoveLinks.Text = "Remove links from messages";
            this.radCheckBoxRemoveLinks.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radCheckBoxRemoveLinks_ToggleStateChanged);
            //
            // radPageAccounts
            //
            this.radPageAccounts.Controls.Add(this.gridAccounts);
            this.radPageAccounts.Controls.Add(this.textBox1);
            this.radPageAccounts.Name = "radPageAccounts";
            this.radPageAccounts.Text = "Accounts";
            //
            // gridAccounts
            //
            this.gridAccounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAccounts.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { HeaderText = "Account", Name = "columnAccount", AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill });
            this.gridAccounts.Location = new System.Drawing.Point(8, 8);
            this.gridAccounts.Name = "gridAccounts";
            this.gridAccounts.Size = new System.Drawing.Size(440, 240);
            this.gridAccounts.TabIndex = 0;
            //
            // textBox1
            //
            this.textBox1.Location = new System.Drawing.Point(8, 256);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(440, 40);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "Only posts by the people named here are read, by their names as Workplace shows them. Leave the list empty to read every author's posts.";
            //
            // imageListStatus
            //
            this.imageListStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListStatus.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListStatus.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageListStatus.Images.Add(new System.Drawing.Bitmap(16, 16));
            //
            // timerDatafeed
            //
            this.timerDatafeed.Interval = 1000;
            this.timerDatafeed.Tick += new System.EventHandler(this.timerDatafeed_Tick);
            //
            // bgWorkerDatafeed
            //
            this.bgWorkerDatafeed.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerDatafeed_DoWork);
            this.bgWorkerDatafeed.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerDatafeed_RunWorkerCompleted);
            //
            // bgWorkerLoading
            //
            this.bgWorkerLoading.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerLoading_DoWork);
            this.bgWorkerLoading.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerLoading_RunWorkerCompleted);
            //
            // FormMain
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 361);
            this.Controls.Add(this.radPageViewMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.Text = "Workplace Reader";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.radPageViewMain.ResumeLayout(false);
            this.radPageRun.ResumeLayout(false);
            this.radPageRun.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatafeedInterval)).EndInit();
            this.radPageSetup.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDBStatus)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            this.radGroupBox2.ResumeLayout(false);
            this.radGroupBox2.PerformLayout();
            this.radPageWorkplace.ResumeLayout(false);
            this.radPageWorkplace.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditorMaxDays)).EndInit();
            this.radPageAccounts.ResumeLayout(false);
            this.radPageAccounts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccounts)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion


        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBoxMysqlDatabase;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox textBoxMysqlPassword;
        public System.Windows.Forms.TextBox textBoxMysqlUserid;
        private System.Windows.Forms.TextBox textBoxMysqlServer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBoxDBStatus;
        private System.Windows.Forms.Timer timerDatafeed;
        private System.Windows.Forms.NumericUpDown numericUpDownDatafeedInterval;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxStatus;
        private System.Windows.Forms.TextBox textBoxClock;
        private System.ComponentModel.BackgroundWorker bgWorkerDatafeed;
        private System.ComponentModel.BackgroundWorker bgWorkerLoading;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox textBoxInstance;
        private System.Windows.Forms.Label label1;
        private Telerik.WinControls.UI.RadPageView radPageViewMain;
        private Telerik.WinControls.UI.RadPageViewPage radPageRun;
        private Telerik.WinControls.UI.RadPageViewPage radPageSetup;
        private Telerik.WinControls.UI.RadButton radButtonTestDBConnect;
        private Telerik.WinControls.UI.RadButton radButtonReadNow;
        private Telerik.WinControls.UI.RadButton radButtonPlayPause;
        private System.Windows.Forms.ImageList imageListControls;
        private System.Windows.Forms.ImageList imageListStatus;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox2;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private Telerik.WinControls.UI.RadButton radButtonGetDBInfo;
        private System.Windows.Forms.TextBox textBoxFlowURL;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxContentGroup;
        private System.Windows.Forms.Label label3;
        private Telerik.WinControls.UI.RadPageViewPage radPageWorkplace;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadTextBox radTextBoxAccessToken;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditorMaxDays;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadCheckBox radCheckBoxRemoveLinks;
        private Telerik.WinControls.UI.RadPageViewPage radPageAccounts;
        private System.Windows.Forms.TextBox textBox1;
        private Telerik.WinControls.UI.RadGridView gridAccounts;
    }
}
