using System;
using System.Linq;
using System.Windows.Forms;

namespace dummyReader
{
    /// <summary>
    /// The main window: opens the saved instances, makes new ones and leaves the program.
    /// </summary>
    public partial class FormInstances : Form
    {
        public FormInstances()
        {
            InitializeComponent();
        }

        void OpenInstance(Instance instance)
        {
            FormMain form = new FormMain();
            if (instance != null)
            {
                form.Settings(instance);
            }
            form.Show();
        }

        void FormInstances_Load(object sender, EventArgs e)
        {
            var saved = Globals.LoadInstances();
            if (saved.Count == 0)
            {
                OpenInstance(null);
            }
            foreach (var instance in saved)
            {
                OpenInstance(instance);
            }
        }

        void FormInstances_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set first, so that no instance window asks to be deleted and each keeps itself.
            Globals.exit = true;
            foreach (var form in Application.OpenForms.OfType<FormMain>().ToList())
            {
                form.Close();
            }
        }

        void newInstanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenInstance(null);
        }

        void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
