/*
 * Tests how instance windows are created, renamed, saved on exit, reloaded and deleted, driving
 * the instances form through its first menu. SetUp and TearDown delete the saved instances file,
 * so each test starts with nothing saved. Menu clicks and closes are followed by
 * Application.DoEvents so queued window messages run before assertions.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dummyReader;
using NUnit.Framework;
using static tests.Helpers;

namespace tests
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment for its windows and message handling.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class InstanceTests
    {
        [SetUp]
        public void SetUp()
        {
            // With no saved file, the first Start is expected to open exactly one new instance.
            File.Delete(Globals.instancesFile);
        }

        [TearDown]
        public void TearDown()
        {
            CloseAll();
            File.Delete(Globals.instancesFile);
        }

        static FormInstances Start()
        {
            var main = new FormInstances();
            main.Show();
            // Pumps pending messages so windows opened during startup exist before the caller
            // counts them.
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Finds the item by its Name in the dropdown of the first top-level menu; an unknown name
        /// gives null and the click throws.
        /// </summary>
        static void Command(FormInstances main, string item)
        {
            ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems[item].PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Each open FormMain counts as one instance window.
        /// </summary>
        static FormMain[] Instances() => Application.OpenForms.OfType<FormMain>().ToArray();

        [Test]
        public void ExitKeepsRenamedInstancesForTheNextStart()
        {
            var main = Start();
            Assert.That(Instances(), Has.Length.EqualTo(1), "a first start opens one new instance");
            Command(main, "newInstanceToolStripMenuItem");
            var forms = Instances();
            Assert.That(forms, Has.Length.EqualTo(2));

            Get<TextBox>(forms[0], "textBoxInstance").Text = "North";
            Get<TextBox>(forms[1], "textBoxInstance").Text = "South";
            Assert.That(forms[0].Text, Is.EqualTo("North"));
            Get<DataGridView>(forms[1], "gridAccounts").Rows.Add("Ada Lovelace");
            Get<DataGridView>(forms[1], "gridAccounts").Rows.Add("Alan Turing");

            Answering(DialogResult.No, () => Command(main, "exitToolStripMenuItem"));
            Assert.That(Instances(), Is.Empty);
            // Saving, then clearing the in-memory list and resetting the exit flag, lets the load
            // below read only what was written to disk.
            Globals.SaveInstances();
            Globals.instances.Clear();
            Globals.exit = false;

            var saved = Globals.LoadInstances();
            Assert.That(saved.Select(i => i.name), Is.EquivalentTo(new[] { "North", "South" }));
            var south = saved.Single(i => i.name == "South");
            // Two rows, Ada Lovelace and Alan Turing, give the filter "Ada Lovelace|Alan Turing|",
            // each name followed by a bar.
            Assert.That(south.accountFilter, Is.EqualTo("Ada Lovelace|Alan Turing|"));
            // An instance with no other settings changed is expected to carry these values.
            Assert.That(south.DatabaseName, Is.EqualTo("superticker"));
            Assert.That(south.clockInterval, Is.EqualTo(15));
            Assert.That(south.maxDays, Is.EqualTo(7));
            Assert.That(south.removeLinks, Is.True);

            Start();
            Assert.That(Instances().Select(f => f.Text), Is.EquivalentTo(new[] { "North", "South" }));
            var grid = Get<DataGridView>(Instances().Single(f => f.Text == "South"), "gridAccounts");
            // The null filter drops the grid's empty new-row placeholder.
            Assert.That(grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).Where(v => v != null),
                Is.EqualTo(new[] { "Ada Lovelace", "Alan Turing" }));
        }

        [Test]
        public void ClosingAnInstanceAsksToDeleteIt()
        {
            var main = Start();
            var form = Instances().Single();

            var texts = Answering(DialogResult.No, () => form.Close());
            // Closing shows exactly one prompt, and its text is checked.
            Assert.That(texts, Is.EqualTo(new[] { "Are you sure you want to delete this instance?" }));
            Assert.That(Instances(), Has.Length.EqualTo(1), "No keeps the window open");

            Answering(DialogResult.Yes, () => form.Close());
            Application.DoEvents();
            Assert.That(Instances(), Is.Empty);
            Assert.That(Globals.instances, Is.Empty, "a deleted instance is not kept");

            // After a delete, one new instance and an exit should leave exactly one kept instance.
            Command(main, "newInstanceToolStripMenuItem");
            Command(main, "exitToolStripMenuItem");
            Assert.That(Globals.instances, Has.Count.EqualTo(1));
        }
    }
}
