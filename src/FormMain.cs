/*
 * Runs one reader instance. It holds that instance's settings, tests its MySQL connection, and on
 * a countdown reads group posts from a web API and mirrors them into custom topic rows. Load
 * copies the settings into the controls, then a loading worker opens the GUI connection; its
 * completion handler calls ToggleDBStatus and then ToggleEnabledStatus, which turn the timer on
 * only when the database is reachable and the feed is enabled. At zero, the tick starts the
 * datafeed worker, which opens its own connection and calls ReadFeed. ReadFeed reports only
 * through errMsg, which the completion handler turns into a heartbeat, a status line and a log
 * entry.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BLSoft;
using MySql.Data;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ReaderUtils;

#endregion

namespace dummyReader
{
    public partial class FormMain : Form
    {
        #region Constants

        /// <summary>
        /// Formats post times into the lastModified values that are written as SQL literals: a
        /// four-digit year, month and day, then 24-hour time.
        /// </summary>
        const string MYSQL_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        #endregion


        #region Class Members

        /// <summary>
        /// Maps each content group name shown in the combo box to its hub ID. "Global" maps to
        /// null, which means rows with no hub. ToggleDBStatus fills it, and the selection handler
        /// looks names up in it.
        /// </summary>
        Dictionary<string, int?> contentGroups = new Dictionary<string, int?>();

        /// <summary>
        /// Set while FormMain_Load pushes stored settings into controls, so the change handlers
        /// that check it don't copy control values back into the fields.
        /// </summary>
        bool ignoreEvents = false;

        /// <summary>
        /// Guards the settings that ReadFeed reads on the worker thread while UI handlers may write
        /// them.
        /// </summary>
        readonly object locker = new object();

        /// <summary>
        /// Created by ToggleDBStatus only after a successful connection. Every HeartBeat call is
        /// guarded by dbOK, so it is not used before it exists.
        /// </summary>
        AgentStatus agentStatus;
        /// <summary>
        /// SQL fragment appended to the topic lookup: " AND hubID=n" or " AND hubID IS NULL". It
        /// stays empty until a content group is selected, and then topics match by name alone.
        /// </summary>
        private string _hubClause = string.Empty;
        string hubClause
        {
            get { lock (locker) { return _hubClause; } }
            set { lock (locker) { _hubClause = value; } }
        }

        /// <summary>
        /// Null stands for the Global group. Written inside the lock by the selection handler, and
        /// copied together with hubClause by ReadFeed.
        /// </summary>
        int? hubID = null;

        private string _accessToken = string.Empty;
        /// <summary>
        /// Appended to every API request ReadFeed makes. If it is empty, ReadFeed stops at once
        /// with an error message.
        /// </summary>
        string accessToken
        {
            get { lock (locker) { return _accessToken; } }
            set { lock (locker) { _accessToken = value; } }
        }

        private int _maxDays = 7;
        /// <summary>
        /// Posts whose update date falls before today minus this many days are skipped. The spin
        /// editor limits it to 1 through 365.
        /// </summary>
        int maxDays
        {
            get { lock (locker) { return _maxDays; } }
            set { lock (locker) { _maxDays = value; } }
        }

        private bool _removeLinks = true;
        /// <summary>
        /// When true, ReadFeed strips http and https links from post text before saving it.
        /// </summary>
        bool removeLinks
        {
            get { lock (locker) { return _removeLinks; } }
            set { lock (locker) { _removeLinks = value; } }
        }

        /// <summary>
        /// Persisted form of the author filter. Each name is followed by '|', as in "a|b|".
        /// PopulateAccountGrid splits it and SaveAccounts rebuilds it.
        /// </summary>
        string accountFilter = string.Empty;
        /// <summary>
        /// Rebuilt from the grid before each read. An empty set means posts by every author are
        /// accepted.
        /// </summary>
        HashSet<string> hashAccountFilter = new HashSet<string>();

        /// <summary>
        /// Name of the selected content group. It is restored into the combo box when groups load,
        /// and falls back to Global if it is not among them.
        /// </summary>
        string contentGroup = "Global";
        string instanceName = string.Empty;
        /// <summary>
        /// One assignment updates the window title, the instance text box and instanceName
        /// together.
        /// </summary>
        public string instance
        {
            set { this.Text = textBoxInstance.Text = instanceName = value; }
        }
        string originalInstanceName = string.Empty;
        string MySQLServer = "localhost";
        string MySQLUserid = "Updater";
        string MySQLPassword = "<mysql-password>";
        /// <summary>
        /// Kept as text. The connection strings insert it as it is, and ToggleDBStatus parses it
        /// for AgentStatus.
        /// </summary>
        string MySQLPort = "3306";
        string DatabaseName = "superticker";
        /// <summary>
        /// Changed only by the Get DB Info button, which also saves it with the instance.
        /// </summary>
        string flowURL = "localhost/chameleon";
        /// <summary>
        /// Whether timed reads are switched on. Play/Pause flips it, and the timer runs only while
        /// this and dbOK are both true.
        /// </summary>
        bool enabled;
        /// <summary>
        /// Minutes between reads. The countdown restarts at clockInterval * 60 seconds, so 15 gives
        /// 900.
        /// </summary>
        int clockInterval = 15;
        /// <summary>
        /// Result of the last GUI connection attempt. It gates heartbeats, the timer and the Read
        /// Now button.
        /// </summary>
        bool dbOK;
        /// <summary>
        /// Written into every inserted custom row as sourceID. It stays 0 if the source lookup
        /// fails.
        /// </summary>
        int dataSourceID;
        /// <summary>
        /// The form uses two connection and command pairs. dbConn and dbCommand serve only the
        /// datafeed worker, while the GUI pair serves tests and group loading on the UI thread, so
        /// no connection is shared between the threads.
        /// </summary>
        MySqlConnection dbConn;
        MySqlConnection dbConnGUI;
        MySqlCommand dbCommand;
        MySqlCommand dbCommandGUI;
        /// <summary>
        /// Base address read from the GraphURL app setting. Every group, feed and avatar request is
        /// built on it.
        /// </summary>
        static readonly string graphURL = System.Configuration.ConfigurationManager.AppSettings["GraphURL"];
        #endregion


        #region Constructor

        /// <summary>
        /// Settings should be called before the form loads, because Load copies the fields into the
        /// controls.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Fills the controls from the fields, creates the command objects and the account rows,
        /// then starts the background connection test.
        /// </summary>
        void FormMain_Load(object sender, EventArgs e)
        {
            this.originalInstanceName = this.Text;

            this.ignoreEvents = true;
            // The countdown starts at the full interval. The clockSeconds setter also shows it, so
            // 15 minutes displays "15:00".
            this.clockSeconds = this.clockInterval * 60;
            this.numericUpDownDatafeedInterval.Value = this.clockInterval;
            this.radTextBoxAccessToken.Text = this.accessToken;
            this.radSpinEditorMaxDays.Value = this.maxDays;
            this.radCheckBoxRemoveLinks.Checked = this.removeLinks;
            this.ignoreEvents = false;
            // Initialize the database connections
            dbConn = new MySqlConnection();
            // The commands are created once and kept. DBInit and DBInitGUI only attach a new
            // connection to them, so they must exist before either method runs.
            dbCommand = new MySqlCommand();

            dbConnGUI = new MySqlConnection();
            dbCommandGUI = new MySqlCommand();
            textBoxMysqlServer.Text = MySQLServer;
            textBoxMysqlDatabase.Text = DatabaseName;
            textBoxMysqlUserid.Text = MySQLUserid;
            textBoxMysqlPassword.Text = MySQLPassword;
            textBoxFlowURL.Text = flowURL;

            this.PopulateAccountGrid();

            // The connection is opened on a worker thread so the form shows without waiting up to
            // the 30 second connect timeout. bgWorkerLoading_RunWorkerCompleted acts on the
            // result.
            bgWorkerLoading.RunWorkerAsync();
        }

        /// <summary>
        /// Sends a closing heartbeat and saves the grid into accountFilter. Only when the
        /// application is exiting does it add a settings snapshot to Globals.instances; a close at
        /// any other time adds nothing.
        /// </summary>
        void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
	        if (dbOK)
	        {
                agentStatus.HeartBeat(false, "Application Closed", 0);
	        }
            // Must run before the snapshot so that accountFilter holds the latest grid edits.
            this.SaveAccounts();
            if (Globals.exit)
            {
                Instance oInstance = new Instance();
                oInstance.name = this.instanceName;
                oInstance.MySQLServer = MySQLServer;
                oInstance.MySQLUserid = MySQLUserid;
                oInstance.MySQLPassword = MySQLPassword;
                oInstance.DatabaseName = DatabaseName;
                oInstance.clockInterval = clockInterval;
                oInstance.enabled = enabled;
                oInstance.flowURL = flowURL;
                oInstance.contentGroup = contentGroup;
                oInstance.accessToken = accessToken;
                oInstance.maxDays = maxDays;
                oInstance.removeLinks = removeLinks;
                oInstance.accountFilter = accountFilter;
                Globals.instances.Add(oInstance);
            }
        }


        /// <summary>
        /// Builds the same snapshot as FormClosed but does not call SaveAccounts first, so
        /// accountFilter holds the last saved or loaded list rather than unsaved grid edits.
        /// </summary>
        public Instance GetInstance()
        {
            return new Instance
            {
                name = this.instanceName,
                MySQLServer = MySQLServer,
                MySQLUserid = MySQLUserid,
                MySQLPassword = MySQLPassword,
                DatabaseName = DatabaseName,
                clockInterval = clockInterval,
                enabled = enabled,
                flowURL = flowURL,
                contentGroup = contentGroup,
                accessToken = accessToken,
                maxDays = maxDays,
                removeLinks = removeLinks,
                accountFilter = accountFilter
            };
        }

        /// <summary>
        /// Copies a stored instance into the fields. Only the instance name reaches a control here;
        /// the rest appear when Load runs.
        /// </summary>
        public void Settings(Instance instance)
        {
            this.instance = instance.name;
            this.MySQLServer = instance.MySQLServer;
            this.MySQLUserid = instance.MySQLUserid;
            this.MySQLPassword = instance.MySQLPassword;
            this.DatabaseName = instance.DatabaseName;
            this.clockInterval = instance.clockInterval;
            this.enabled = instance.enabled;
            this.flowURL = instance.flowURL;
            this.contentGroup = instance.contentGroup;
            this.accessToken = instance.accessToken;
            this.maxDays = instance.maxDays;
            this.removeLinks = instance.removeLinks;
            this.accountFilter = instance.accountFilter;
        }

        /// <summary>
        /// Gives each datafeed run a fresh connection built from the current fields and attaches it
        /// to the reused dbCommand. CharSet utf8mb4 keeps four-byte characters in post text.
        /// </summary>
        private void DBInit()
        {
            string sConn = String.Format("data source={0};user id={1};password={2};database={3};port={4};" +
                "Connect Timeout=30;Default Command Timeout=60;CharSet=utf8mb4", MySQLServer, MySQLUserid, MySQLPassword, DatabaseName, MySQLPort);
            dbConn = new MySqlConnection(sConn);
            dbCommand.CommandType = CommandType.Text;
            dbCommand.Connection = dbConn;
        }
        /// <summary>
        /// Connect to a MySQL database using the provided credentials
        /// </summary>
        private bool DBConnect()
        {
            // Opens only when the connection is not already open. On failure it logs with the
            // instance name and returns false instead of throwing.
            try
            {
                // Open the connection
                if (dbConn.State != ConnectionState.Open)
                {
                    dbConn.Open();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ErrorLogType.File,
                    String.Format("{0}: Error connecting to the database: {1}", instanceName, ex.Message));
                return false;
            }
            return true;
        }

        public bool DBDisconnect()
        {
            // Close errors are logged and reported as false, so the worker never throws from here.
            try
            {
                // Close the connection
                dbConn.Close();
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ErrorLogType.File,
                    String.Format("{0}: Error disconnecting to the database: {1}", instanceName, ex.Message));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same as DBInit, but for the GUI pair that tests and group loading use on the UI thread.
        /// </summary>
        private void DBInitGUI()
        {
            string sConn = String.Format("data source={0};user id={1};password={2};database={3};port={4};" +
                "Connect Timeout=30;Default Command Timeout=60;CharSet=utf8mb4", MySQLServer, MySQLUserid, MySQLPassword, DatabaseName, MySQLPort);
            dbConnGUI = new MySqlConnection(sConn);
            dbCommandGUI.CommandType = CommandType.Text;
            dbCommandGUI.Connection = dbConnGUI;
        }
        /// <summary>
        /// Connect to a MySQL database using the provided credentials
        /// </summary>
        private bool DBConnectGUI()
        {
            // Opens the GUI connection if needed. Both callers later read its State or the return
            // value to decide what ToggleDBStatus receives.
            try
            {
                if (dbConnGUI.State != ConnectionState.Open)
                {
                    dbConnGUI.Open();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ErrorLogType.File,
                    String.Format("{0}: Error connecting to the database: {1}", instanceName, ex.Message));
                return false;
            }
            return true;
        }

        public bool DBDisconnectGUI()
        {
            try
            {
                // Close the connection
                dbConnGUI.Close();
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ErrorLogType.File,
                    String.Format("{0}: Error disconnecting to the database: {1}", instanceName, ex.Message));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits the stored filter on '|' and skips empty pieces. For example, "a|b|" gives "a",
        /// "b" and "" and so adds two rows, and an empty filter adds none.
        /// </summary>
        private void PopulateAccountGrid()
        {
            string[] accounts = accountFilter.Split('|');

            foreach (var account in accounts)
            {
                if (account.Length > 0)
                {
                    this.gridAccounts.Rows.Add(account);
                }
            }

        }

        /// <summary>
        /// Rebuilds the author set from the grid's first column, skipping null or empty cells and
        /// trimming names, then joins the set into accountFilter.
        /// </summary>
        private void SaveAccounts()
        {
            this.hashAccountFilter.Clear();
            for (int i = 0; i < gridAccounts.Rows.Count; i++)
            {
                string account = (string)this.gridAccounts.Rows[i].Cells[0].Value;
                if (!string.IsNullOrEmpty(account) && !hashAccountFilter.Contains(account))
                {
                    this.hashAccountFilter.Add(account.Trim());
                }
            }

            // Each name is followed by '|', so the set {a, b} becomes "a|b|", the form
            // PopulateAccountGrid expects.
            this.accountFilter = string.Empty;
            foreach (var account in this.hashAccountFilter)
            {
                this.accountFilter += $"{account}|";
            }
        }

        /// <summary>
        /// Records the new enabled state, shows the matching button icon and reports it by
        /// heartbeat when the database is up.
        /// </summary>
        private void ToggleEnabledStatus(bool ok)
        {
            this.enabled = ok;

            if (ok)
            {
                radButtonPlayPause.ImageIndex = 3; // PAUSE
                if (dbOK)
                {
                    agentStatus.HeartBeat(true, "Datafeed Active", clockInterval);
                }
            }
            else
            {
                radButtonPlayPause.ImageIndex = 0; // PLAY
                if (dbOK)
                {
                    agentStatus.HeartBeat(true, "Datafeed Inactive", clockInterval);
                }
            }

            // Both flags are needed, so pressing Play while the database is down leaves the timer
            // and Read Now off.
            timerDatafeed.Enabled = radButtonReadNow.Enabled = this.dbOK && this.enabled;
        }

        /// <summary>
        /// On success, builds AgentStatus, shows the OK image, sends a heartbeat, looks up the
        /// source ID and reloads content groups through dbCommandGUI. That query needs dbConnGUI to
        /// be open, and both callers open it before passing true.
        /// </summary>
        private void ToggleDBStatus(bool ok)
        {
            this.dbOK = ok;

            if (ok == true)
            {
                int port = 3306;
                int.TryParse(this.MySQLPort, out port);
                // Heartbeats use the same server, database and credentials as the connection that
                // just succeeded.
                this.agentStatus = new AgentStatus(this.MySQLServer, port, this.DatabaseName, this.MySQLUserid, this.MySQLPassword);
                this.agentStatus.ModuleName = "Social Media";

                this.pictureBoxDBStatus.Image = this.imageListStatus.Images[0];
                if (this.enabled)
                {
                    agentStatus.HeartBeat(true, "Datafeed Active", clockInterval);
                }
                else
                {
                    agentStatus.HeartBeat(true, "Datafeed Inactive", clockInterval);
                }

                // Reset first so that a failed lookup leaves 0 rather than a value from an earlier
                // connection.
                dataSourceID = 0;
                try
                {
                    SourceTracking sources = new SourceTracking(dbConnGUI, "");
                    dataSourceID = sources.GetSourceId("Workplace", "FB", SourceTracking.SourceType.WORKPLACE, "https://www.facebook.com/workplace", null);
                }
                catch (Exception ex)
                {
                    ErrorLog.Log(ErrorLogType.File, $"{instanceName}: {ex.Message}");
                }

                //
                // Get existing Content Groups (Hub), if any
                //
                this.comboBoxContentGroup.Items.Clear();
                this.contentGroups.Clear();
                this.comboBoxContentGroup.Items.Add("Global");
                // Global, with a null hub ID, is always the first entry, so a fallback selection
                // exists even when the hub table is empty.
                this.contentGroups.Add("Global", null);
                dbCommandGUI.CommandText = "SELECT ID, hub_name FROM sr_users_hub";
                var reader = dbCommandGUI.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        string text = reader.GetString(1);
                        this.contentGroups.Add(text, reader.GetInt32(0));
                        this.comboBoxContentGroup.Items.Add(text);
                    }
                }
                reader.Close();
                // On a DropDownList, setting Text selects the matching item, which raises
                // SelectedIndexChanged and sets hubID and hubClause. If the name is missing, the
                // selection stays at -1 and Global is chosen instead.
                this.comboBoxContentGroup.Text = this.contentGroup; // preserve settings
                if (this.comboBoxContentGroup.SelectedIndex < 0)
                {
                    this.comboBoxContentGroup.Text = "Global";
                }
            }
            else
            {
                this.pictureBoxDBStatus.Image = this.imageListStatus.Images[1];
            }
            // Content groups can be chosen only while the database is reachable, since the list
            // comes from it.
            this.comboBoxContentGroup.Enabled = this.dbOK;
            this.timerDatafeed.Enabled = radButtonReadNow.Enabled = this.dbOK && this.enabled;
        }

        /// <summary>
        /// Copies the server, database, user and password boxes into the fields that DBInit later
        /// uses, then tries the GUI connection and reports the result.
        /// </summary>
        private void buttonTestDBConnect_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Get the database connection string information from the UI
            MySQLServer = textBoxMysqlServer.Text;
            DatabaseName = textBoxMysqlDatabase.Text;
            MySQLUserid = textBoxMysqlUserid.Text;
            MySQLPassword = textBoxMysqlPassword.Text;

            // Open a connection to the database
            this.DBInitGUI();
            if (this.DBConnectGUI() == false)
            {
                this.ToggleDBStatus(false);
                MessageBox.Show("Could not connect to database.");
            }
            else
            {
                // Called while the connection is still open, because ToggleDBStatus queries the
                // hub table. Disconnecting first would make that query fail.
                this.ToggleDBStatus(true);
                // Test passed. Disconnect and continue with further processing
                MessageBox.Show("Successful connection to database.");
                this.DBDisconnectGUI();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Result channel from the worker to its completion handler. Empty means success, and any
        /// text is shown, logged and sent as a failed heartbeat.
        /// </summary>
        string errMsg = string.Empty;
        int _clockSeconds = 300;

        /// <summary>
        /// The setter also refreshes the clock box as minutes and zero-padded seconds, so 125 shows
        /// "2:05". It touches a control, so only UI-thread code sets it.
        /// </summary>
        int clockSeconds
        {
            get
            {
                return _clockSeconds;
            }
            set
            {
                _clockSeconds = value;
                textBoxClock.Text = $"{_clockSeconds / 60}:{_clockSeconds % 60:00}";
            }
        }

        /// <summary>
        /// The timer's interval is 1000 ms, so each tick takes one second off the countdown.
        /// </summary>
        private void timerDatafeed_Tick(object sender, EventArgs e)
        {
            clockSeconds--;
            // Fires only on exactly zero. Read Now sets 1 so that this tick reaches it.
            if (clockSeconds == 0)
            {

                // The timer and buttons are stopped first because RunWorkerAsync throws if the
                // worker is still busy. The completion handler turns them back on.
                timerDatafeed.Stop();
                radButtonPlayPause.Enabled = radButtonReadNow.Enabled = false;
                // errMsg is used briefly as status text, then cleared. The completion handler
                // treats an empty errMsg as success unless the worker sets one.
                errMsg = "Reading Feed";
                this.textBoxStatus.Text = String.Format("{0}  {1}", DateTime.Now.ToLongTimeString(), errMsg);
                errMsg = string.Empty;
                // Rebuilds the author set from the grid so that edits apply to this read, without
                // changing the saved accountFilter.
                this.hashAccountFilter.Clear();
                for (int i = 0; i < gridAccounts.Rows.Count; i++)
                {
                    string account = (string)this.gridAccounts.Rows[i].Cells[0].Value;
                    if (!string.IsNullOrEmpty(account) && !hashAccountFilter.Contains(account))
                    {
                        this.hashAccountFilter.Add(account.Trim());
                    }
                }
                // ReadFeed runs off the UI thread. The settings it reads (token, maxDays,
                // removeLinks, hubID with hubClause) go through the lock because setup controls
                // can change them mid-read.
                this.bgWorkerDatafeed.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the UI thread after ReadFeed or a failed connect. It reports the outcome, resets
        /// the countdown, and restarts the timer only if the feed is still enabled and the database
        /// still up.
        /// </summary>
        private void backgroundWorkerDatafeed_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (errMsg.Length == 0)
            {
                errMsg = "Feed read successfully.";
                if (dbOK)
                {
                    this.agentStatus.HeartBeat(true, errMsg, clockInterval);
                }
            }
            else
            {
                if (dbOK)
                {
                    this.agentStatus.HeartBeat(false, errMsg, clockInterval);
                }
                ErrorLog.Log(ErrorLogType.File, $"{instanceName}: {errMsg}");
            }
            this.textBoxStatus.Text = String.Format("{0}  {1}", DateTime.Now.ToLongTimeString(), errMsg);
            // errMsg keeps this text until the next tick clears it, and that clearing is what lets
            // the next run count as a success.
            clockSeconds = clockInterval * 60;
            if (dbOK && enabled)
            {
                this.timerDatafeed.Start();
                radButtonPlayPause.Enabled = radButtonReadNow.Enabled = true;
            }
        }

        /// <summary>
        /// Uses a new connection for each run. If it cannot connect, ReadFeed is skipped and the
        /// error message is set. ReadFeed catches its own exceptions, so the disconnect always
        /// follows it.
        /// </summary>
        private void backgroundWorkerDatafeed_DoWork(object sender, DoWorkEventArgs e)
        {
            this.DBInit();
            if (this.DBConnect() == false)
            {
                errMsg = "Error connecting to the database";
                return;
            }

            this.ReadFeed();

            this.DBDisconnect();
        }

        /// <summary>
        /// Holds a post fetched from the API or a row already stored. The keep flag marks stored
        /// rows seen again in the current feed, and rows left unmarked get deleted.
        /// </summary>
        class Post
        {
            public int id;
            public int priority;
            public string fromID = string.Empty;
            public string datafeedID;
            public string photo = string.Empty;
            public string postType = string.Empty;
            public string message;
            public string from;
            public DateTime updated;
            public bool keep;
        }

        /// <summary>
        /// Works in four stages: list the groups, fetch and filter each group's feed, fetch one
        /// avatar per author, then sync each group's posts into its topic inside a transaction. Any
        /// exception ends the whole read with errMsg set, and topics committed before it stay
        /// written.
        /// </summary>
        private void ReadFeed()
        {
            try
            {
                if (accessToken.Length == 0)
                {
                    errMsg = "Access Token has not been set";
                    return;
                }

                // The cutoff is compared by date only. With maxDays 7, posts from any time on the
                // seventh day back are still kept.
                var maxDaysAgo = DateTime.Now.AddDays(-maxDays);

                Dictionary<string, string> groups = new Dictionary<string, string>();

                var httpGroupRequest = (HttpWebRequest)WebRequest.Create($@"{graphURL}/community/groups?access_token={accessToken}");
                using (var httpGroupResponse = (HttpWebResponse)httpGroupRequest.GetResponse())
                {
                    using (var stream = httpGroupResponse.GetResponseStream())
                    {
                        using (var sr = new StreamReader(stream, true))
                        {
                            JObject jsonGroupResponse = JObject.Parse(sr.ReadToEnd());
                            JArray dataGroups = (JArray)jsonGroupResponse["data"];
                            foreach (var token in dataGroups)
                            {
                                JObject jsonGroup = (JObject)token;
                                string name = (string)jsonGroup["name"];
                                string id = (string)jsonGroup["id"];
                                // Group names become topic names, so when two groups share a name
                                // only the first ID is kept.
                                if (!groups.ContainsKey(name))
                                {
                                    groups.Add(name, id);
                                }
                            }
                        }
                    }
                }

                // Every group gets a list, even if it stays empty. Empty lists are skipped in the
                // database stage.
                Dictionary<string, List<Post>> grouppost = new Dictionary<string, List<Post>>();
                foreach (var name in groups.Keys)
                {
                    grouppost.Add(name, new List<Post>());
                }

                foreach (var feedGroup in groups)
                {
                    // The requested fields are exactly those the loop below reads: from, message,
                    // updated_time, type and attachments.
                    var httpRequest = (HttpWebRequest)WebRequest.Create($@"{graphURL}/{feedGroup.Value}/feed?fields=from,message,updated_time,type,attachments&access_token={accessToken}");
                    using (var httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                    {
                        using (var stream = httpResponse.GetResponseStream())
                        {
                            using (var sr = new StreamReader(stream, true))
                            {
                                JObject jsonFeedResponse = JObject.Parse(sr.ReadToEnd());
                                JArray dataPosts = (JArray)jsonFeedResponse["data"];
                                foreach (var token in dataPosts)
                                {
                                    JObject post = (JObject)token;
                                    var p = new Post();
                                    p.updated = (DateTime)post["updated_time"];
                                    if (p.updated.Date >= maxDaysAgo.Date) // Get content from the last maxDays days
                                    {
                                        p.datafeedID = (string)post["id"];
                                        p.from = (string)post["from"]["name"];
                                        // Matches the author's display name exactly against the
                                        // trimmed grid names. An empty set accepts everyone.
                                        if (hashAccountFilter.Count <= 0 || hashAccountFilter.Contains(p.from))
                                        {
                                            p.fromID = (string)post["from"]["id"];
                                            p.postType = (string)post["type"];
                                            p.message = (string)post["message"];
                                            // Posts without message text are dropped and never
                                            // stored.
                                            if (p.message != null)
                                            {
                                                p.message = p.message.Trim();
                                                if (removeLinks)
                                                {
                                                    p.message = Regex.Replace(p.message, @"((http|https):\/\/[\w\-_]+(\.[\w\-_]+)+([\w\-\.,@?^=%&amp;:/~\+#]*[\w\-\@?^=%&amp;/~\+#])?)", "");
                                                    p.message = p.message.Replace("()", string.Empty);
                                                }
                                                // Strips markdown markers. "## " is removed before
                                                // "# ", so "## Title" becomes "Title" and not
                                                // "#Title".
                                                p.message = p.message.Replace(@"## ", string.Empty);
                                                p.message = p.message.Replace(@"# ", string.Empty);
                                                p.message = p.message.Replace(@"[", string.Empty);
                                                p.message = p.message.Replace(@"]", string.Empty);
                                                p.message = p.message.Replace(@"> ", string.Empty);
                                                p.message = p.message.Replace(@"**", string.Empty);
                                                // Checked after cleanup, so with removeLinks on, a
                                                // post that held only a link is dropped.
                                                if (p.message.Length > 0) // Must have a message
                                                {
                                                    // The photo comes from the first attachment's media
                                                    // image, or else from the first subattachment's.
                                                    // Otherwise it stays empty.
                                                    if (post["attachments"] != null && post["attachments"]["data"] != null)
                                                    {
                                                        JArray attachments = (JArray)post["attachments"]["data"];
                                                        if (attachments.Count > 0)
                                                        {
                                                            JObject attachment = (JObject)attachments[0];
                                                            if (attachment["media"] != null)
                                                            {
                                                                p.photo = (string)attachment["media"]["image"]["src"];
                                                            }
                                                            else if (attachment["subattachments"] != null)
                                                            {
                                                                JArray subattachments = (JArray)attachment["subattachments"]["data"];
                                                                if (subattachments.Count > 0)
                                                                {
                                                                    JObject subatt = (JObject)subattachments[0];
                                                                    if (subatt["media"] != null)
                                                                    {
                                                                        p.photo = (string)subatt["media"]["image"]["src"];
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    grouppost[feedGroup.Key].Add(p);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Avatar URLs keyed by author ID. A URL is requested only while the ID has no
                // entry, and an ID is stored only when the response carries picture data.
                Dictionary<string, string> avatars = new Dictionary<string, string>();
                foreach (var gp in grouppost)
                {
                    foreach (var p in gp.Value)
                    {
                        if (p.fromID.Length > 0 && !avatars.ContainsKey(p.fromID))
                        {
                            var httpAvatarRequest = (HttpWebRequest)WebRequest.Create($@"{graphURL}/{p.fromID}?fields=picture,name&access_token={accessToken}");
                            using (var httpAvatarResponse = (HttpWebResponse)httpAvatarRequest.GetResponse())
                            {
                                using (var stream = httpAvatarResponse.GetResponseStream())
                                {
                                    using (var sr = new StreamReader(stream, true))
                                    {
                                        JObject jsonAvatarResponse = JObject.Parse(sr.ReadToEnd());
                                        if (jsonAvatarResponse["picture"] != null && jsonAvatarResponse["picture"]["data"] != null)
                                        {
                                            string picture = (string)jsonAvatarResponse["picture"]["data"]["url"];
                                            avatars.Add(p.fromID, picture);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //
                // We have read all the information from the Facebook API, now
                // process it into a NewsEngine custom topic.
                //
                // hubID and hubClause are taken together, so a content group changed mid-read
                // cannot make the topic lookup and the insert below disagree.
                int? hubID;
                string hubClause;
                lock (locker)
                {
                    hubID = this.hubID;
                    hubClause = this._hubClause;
                }
                foreach (var group in grouppost)
                {
                    List<Post> posts = group.Value;
                    // Groups with no kept posts are skipped whole, so their stored custom rows are
                    // neither updated nor deleted.
                    if (posts.Count == 0)
                    {
                        continue;
                    }
                    //
                    // Check if the custom topic (facebook group) already exists in
                    // the topics, otherwise create it.
                    //
                    int topicID = 0;
                    string topicName = group.Key;
                    this.dbCommand.Parameters.Clear();
                    // The topic name is bound as a parameter. hubClause restricts the match to the
                    // current content group, so the same group name under two hubs gives two
                    // topics.
                    this.dbCommand.Parameters.AddWithValue("@name", topicName);
                    this.dbCommand.CommandText = string.Format("SELECT id FROM custom_topic WHERE name = @name{0}", hubClause);
                    var r = dbCommand.ExecuteReader();
                    if (r.HasRows)
                    {
                        r.Read();
                        topicID = r.GetInt32(0);
                        r.Close();
                    }
                    else
                    {
                        r.Close();
                        // A new topic gets the hub ID only when one is selected. LastInsertedId
                        // then supplies topicID.
                        if (!hubID.HasValue)
                        {
                            this.dbCommand.CommandText = "INSERT INTO custom_topic (name, broadcastName) VALUES (@name, @name)";
                        }
                        else
                        {
                            this.dbCommand.CommandText = string.Format("INSERT INTO custom_topic (name, broadcastName, hubID) VALUES (@name, @name, {0})", hubID);
                        }
                        this.dbCommand.ExecuteNonQuery();
                        topicID = (int)dbCommand.LastInsertedId;
                    }
                    if (topicID != 0)
                    {
                        //
                        // We have our custom topic figured out, next we need to read
                        // all existing customs on the current topic.
                        //
                        Dictionary<string, Post> posts_on_db = new Dictionary<string, Post>();
                        // Loads this topic's stored rows keyed by datafeedChar so that feed posts
                        // can be matched to them.
                        this.dbCommand.CommandText = string.Format("SELECT id, datafeedChar, priority, lastModified FROM custom WHERE topicID={0}", topicID);
                        r = dbCommand.ExecuteReader();
                        if (r.HasRows)
                        {
                            while (r.Read())
                            {
                                if (!r.IsDBNull(1)) // We must have a Datafeed ID to customize
                                {
                                    var p = new Post();
                                    p.id = r.GetInt32(0);
                                    p.datafeedID = r.GetString(1);
                                    p.priority = r.GetInt32(2);
                                    p.updated = r.GetDateTime(3);
                                    posts_on_db.Add(p.datafeedID, p);
                                }
                            }
                        }
                        r.Close();

                        // START THE TRANSACTION
                        try
                        {
                            // Groups this topic's writes on the worker's connection. A failure
                            // here only records errMsg, and the writes still go ahead.
                            dbCommand.CommandText = "BEGIN";
                            dbCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            this.errMsg = ex.Message;
                            ErrorLog.Log(ErrorLogType.File, $"{instanceName}: {ex.Message}");
                        }
                        //
                        // Insert all the Posts in the database
                        //
                        int cnt = posts.Count;
                        foreach (var p in posts)
                        {
                            Post stored;
                            if (posts_on_db.TryGetValue(p.datafeedID, out stored))
                            {
                                stored.keep = true;
                                // A stored row is rewritten only if its position or its update
                                // time changed.
                                if (stored.priority != cnt || stored.updated != p.updated)
                                {
                                    this.dbCommand.CommandText = $"UPDATE custom SET priority={cnt}, lastModified='{p.updated.ToString(MYSQL_DATETIME_FORMAT)}' WHERE ID={stored.id}";
                                    this.dbCommand.ExecuteNonQuery();
                                }
                            }
                            else
                            {
                                // Clears the @name binding left from the topic lookup, leaving
                                // only @datafeedChar for this insert.
                                this.dbCommand.Parameters.Clear();
                                this.dbCommand.Parameters.AddWithValue("@datafeedChar", p.datafeedID);
                                this.dbCommand.CommandText = string.Format("INSERT INTO custom (topicID, output, " +
                                        "priority, datafeedChar, lastModified, sourceID) VALUES({0}, 1, {1}, " +
                                        "@datafeedChar, '{2}', {3})", topicID, cnt, p.updated.ToString(MYSQL_DATETIME_FORMAT), dataSourceID);
                                this.dbCommand.ExecuteNonQuery();
                                var id = (int)this.dbCommand.LastInsertedId;

                                // Each tag becomes one custom_tag row. post_type, from and message
                                // are always written, while avatar and photo are added only when
                                // known.
                                Dictionary<string, string> tags = new Dictionary<string, string>();
                                tags.Add("post_type", p.postType);
                                tags.Add("from", p.from);
                                if (p.fromID.Length > 0 && avatars.ContainsKey(p.fromID))
                                {
                                    tags.Add("avatar", avatars[p.fromID]);
                                }
                                if (p.photo.Length > 0)
                                {
                                    tags.Add("photo", p.photo);
                                }
                                tags.Add("message", p.message);
                                //
                                // Add all the customization as tags
                                //
                                foreach (var pair in tags)
                                {
                                    // Tag values are escaped with MySqlHelper.EscapeString before
                                    // they go into the quoted literal.
                                    this.dbCommand.CommandText = string.Format("INSERT INTO custom_tag (customID, `key`, `value`, `type`) VALUES ({0}, '{1}', '{2}', 'text')", id, pair.Key, MySqlHelper.EscapeString(pair.Value));
                                    this.dbCommand.ExecuteNonQuery();
                                }
                            }
                            // Runs for updated and inserted posts alike, so each post's priority
                            // matches its place in the list.
                            cnt--;
                        }
                        //
                        // Past posts have been deleted on the groups, we need to delete them in the database
                        //
                        foreach (var stored in posts_on_db.Values)
                        {
                            // Deletes stored rows that were not in this read, whether gone from
                            // the group, older than maxDays, filtered out by author, or empty
                            // after cleanup.
                            if (!stored.keep)
                            {
                                dbCommand.CommandText = $"DELETE FROM custom WHERE ID={stored.id}";
                                dbCommand.ExecuteNonQuery();
                            }
                        }
                        // COMMIT THE TRANSACTION
                        try
                        {
                            // Ends this topic's transaction. A failure is recorded in errMsg, and
                            // the loop moves on to the next group.
                            dbCommand.CommandText = "COMMIT";
                            dbCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            this.errMsg = ex.Message;
                            ErrorLog.Log(ErrorLogType.File, $"{instanceName}: {ex.Message}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Stops the whole read. The completion handler will report this message as a
                // failure.
                this.errMsg = ex.Message;
                ErrorLog.Log(ErrorLogType.File, $"{instanceName}: {ex.Message}");
            }
        }

        /// <summary>
        /// Goes through the same path as a timed read. The button is enabled only when the database
        /// is up and the feed is enabled.
        /// </summary>
        private void buttonReadNow_Click(object sender, EventArgs e)
        {
            clockSeconds = 1; // the tick below brings it to zero and reads
            timerDatafeed_Tick(null, null);
        }

        /// <summary>
        /// Returns nothing. The completion handler reads dbConnGUI.State to learn the result.
        /// </summary>
        private void bgWorkerLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            this.DBInitGUI();
            this.DBConnectGUI();
        }

        /// <summary>
        /// ToggleDBStatus(true) runs before the disconnect because it queries content groups.
        /// ToggleEnabledStatus then applies the stored enabled flag to the icon, the heartbeat and
        /// the timer.
        /// </summary>
        private void bgWorkerLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.dbConnGUI.State == ConnectionState.Open)
            {
                this.ToggleDBStatus(true);
                this.DBDisconnectGUI();
            }
            else
            {
                this.ToggleDBStatus(false);
            }

            this.ToggleEnabledStatus(this.enabled);
        }

        /// <summary>
        /// A new interval restarts the countdown in full, so 30 gives 1800 seconds, shown as
        /// "30:00".
        /// </summary>
        private void numericUpDownDatafeedInterval_ValueChanged(object sender, EventArgs e)
        {
            if (this.ignoreEvents)
            {
                return;
            }
            clockInterval = (int)this.numericUpDownDatafeedInterval.Value;
            clockSeconds = clockInterval * 60;
        }

        /// <summary>
        /// Renaming the instance also retitles the window. This handler does not check
        /// ignoreEvents.
        /// </summary>
        private void textBoxInstance_TextChanged(object sender, EventArgs e)
        {
            this.instanceName = this.Text = this.textBoxInstance.Text;
        }

        /// <summary>
        /// Reads DBLocation and DBName from the Flow preferences at the entered URL, puts them in
        /// the server and database boxes, then clicks Test DB Connect to copy the fields and
        /// connect.
        /// </summary>
        private void radButtonGetDBInfo_Click(object sender, EventArgs e)
        {
            if (textBoxFlowURL.Text.Length == 0)
            {
                MessageBox.Show("Please enter a Flow URL");
                return;
            }

            flowURL = textBoxFlowURL.Text;
            FlowConnect flow = new FlowConnect(flowURL);
            if (flow != null)
            {
                var preferences = flow.GetPreferences();
                var host = preferences.GetValue("DBLocation");
                var db = preferences.GetValue("DBName");
                if (host.Length > 0 && db.Length > 0)
                {
                    this.textBoxMysqlServer.Text = host;
                    this.textBoxMysqlDatabase.Text = db;
                    this.radButtonTestDBConnect.PerformClick();
                    return;
                }
            }

            MessageBox.Show("Couldn't get attributes from that url");
        }

        /// <summary>
        /// On a name not found, TryGetValue sets hubID to null, which gives the IS NULL clause.
        /// Both values change inside the lock so ReadFeed never sees one without the other.
        /// </summary>
        private void comboBoxContentGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            contentGroup = comboBoxContentGroup.Text;
            lock (locker)
            {
                this.contentGroups.TryGetValue(this.contentGroup, out this.hubID);
                if (hubID != null)
                {
                    this.hubClause = $" AND hubID={this.hubID}";
                }
                else
                {
                    this.hubClause = " AND hubID IS NULL";
                }
            }
        }

        /// <summary>
        /// The token is stored through its locked property, because ReadFeed reads it on the worker
        /// thread.
        /// </summary>
        private void radTextBoxAccessToken_TextChanged(object sender, EventArgs e)
        {
            if (!this.ignoreEvents)
            {
                this.accessToken = this.radTextBoxAccessToken.Text;
            }
        }

        /// <summary>
        /// The spin editor's 1 to 365 range keeps the cutoff at one day or more in the past.
        /// </summary>
        private void radSpinEditorMaxDays_ValueChanged(object sender, EventArgs e)
        {
            if (!this.ignoreEvents)
            {
                this.maxDays = (int)this.radSpinEditorMaxDays.Value;
            }
        }

        /// <summary>
        /// The next read applies the new value. A read already running may see either value,
        /// depending on when it reads the flag.
        /// </summary>
        private void radCheckBoxRemoveLinks_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (!this.ignoreEvents)
            {
                this.removeLinks = this.radCheckBoxRemoveLinks.Checked;
            }
        }

        /// <summary>
        /// When the application is not exiting, closing this form drops the instance because
        /// FormClosed saves nothing. The user must confirm, and No cancels the close.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Globals.exit)
            {
                return;
            }
            if (MessageBox.Show("Are you sure you want to delete this instance?", "Delete Instance", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Flips the stored flag. ToggleEnabledStatus then updates the icon, the heartbeat and the
        /// timer.
        /// </summary>
        private void radButtonPlayPause_Click(object sender, EventArgs e)
        {
            this.ToggleEnabledStatus(!this.enabled);
        }
        #endregion
    }
}
