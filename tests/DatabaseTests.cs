/*
 * NUnit tests of an instance window's database side, run on an STA thread because they create
 * WinForms windows: the startup connection test, the Test DB Connect button and the choice of
 * content group. Each test starts from emptied tables plus hubs 7 and 9, whose names the window
 * lists after Global, and closes every window afterwards.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using static tests.Helpers;

namespace tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class DatabaseTests
    {
        [SetUp]
        public void SetUp()
        {
            ClearDatabase();
            Scalar("INSERT INTO sr_users_hub (ID, hub_name) VALUES (7, 'Sales'), (9, 'Support')");
        }

        [TearDown]
        public void TearDown() => CloseAll();

        [Test]
        public void StartupTestConnectsAndAppliesTheSavedPlayState()
        {
            // enabled true is the saved play state, so Read Now starts enabled and the startup
            // heartbeat reports the feed as active.
            var form = Open(Settings(enabled: true));
            var combo = Get<ComboBox>(form, "comboBoxContentGroup");
            Assert.That(combo.Enabled, Is.True);
            Assert.That(combo.Text, Is.EqualTo("Global"));
            Assert.That(Get<Button>(form, "radButtonReadNow").Enabled, Is.True, "saved playing");
            Assert.That(Scalar("SELECT message FROM agent_status WHERE module = 'Social Media'"), Is.EqualTo("Datafeed Active"));
        }

        [Test]
        public void TestDBConnectLoadsContentGroupsOrReportsTheFailure()
        {
            var settings = Settings();
            // With a wrong password the startup test fails and the content group combo stays
            // disabled.
            settings.MySQLPassword = "wrong";
            var form = Open(settings);
            var combo = Get<ComboBox>(form, "comboBoxContentGroup");
            Assert.That(combo.Enabled, Is.False);

            var texts = Answering(DialogResult.OK, () => Click(form, "radButtonTestDBConnect"));
            Assert.That(texts, Is.EqualTo(new[] { "Could not connect to database." }));
            Assert.That(combo.Enabled, Is.False);
            var log = Path.Combine(TestContext.CurrentContext.TestDirectory, "ErrorLog.txt");
            // The database's reason goes to ErrorLog.txt in the test directory, while the message
            // box shows a fixed text.
            Assert.That(File.ReadLines(log).Last(), Does.Contain("Access denied for user 'Updater'"));

            Get<TextBox>(form, "textBoxMysqlPassword").Text = "updater-pass";
            texts = Answering(DialogResult.OK, () => Click(form, "radButtonTestDBConnect"));
            Assert.That(texts, Is.EqualTo(new[] { "Successful connection to database." }));
            Assert.That(combo.Enabled, Is.True);
            Assert.That(combo.Items.Cast<string>(), Is.EqualTo(new[] { "Global", "Sales", "Support" }));
            // A successful test sends an ok heartbeat that says inactive, since this window is
            // paused, and registers one Workplace data source.
            Assert.That(Scalar("SELECT CONCAT(ok, message) FROM agent_status"), Is.EqualTo("1Datafeed Inactive"));
            Assert.That(Rows("SELECT name, type FROM data_source"), Is.EqualTo(new[] { "Workplace|WORKPLACE" }));
        }

        [Test]
        public void ASavedContentGroupIsChosenAgainAndAMissingOneFallsBackToGlobal()
        {
            var settings = Settings();
            settings.contentGroup = "Support";
            var combo = Get<ComboBox>(Open(settings), "comboBoxContentGroup");
            Assert.That(combo.Text, Is.EqualTo("Support"));

            // The same settings object is reused; a saved group with no matching hub falls back to
            // Global.
            settings.contentGroup = "Gone";
            combo = Get<ComboBox>(Open(settings), "comboBoxContentGroup");
            Assert.That(combo.Text, Is.EqualTo("Global"));
        }
    }
}
