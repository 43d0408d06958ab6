/*
 * Tests of Get DB Info, which asks a Flow server for database settings and fills the database
 * fields; a Python server on port 8190 answers with the server and database names it is given.
 */
using System.Windows.Forms;
using NUnit.Framework;
using static tests.Helpers;

namespace tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class FlowTests
    {
        [TearDown]
        public void TearDown() => CloseAll();

        [Test]
        public void GetDBInfoFillsTheDatabaseFieldsFromTheFlowServer()
        {
            // Server and database start wrong, so the filled-in values and the success message of
            // the following connection test prove the Flow answer was used.
            var settings = Settings();
            settings.MySQLServer = "nowhere";
            settings.DatabaseName = "none";
            var form = Open(settings);
            using (var flow = StartServer(8190, "stubs/flow_server.py", "localhost", "superticker_test"))
            {
                var texts = Answering(DialogResult.OK, () => Click(form, "radButtonGetDBInfo"));
                flow.Kill();
                Assert.That(texts, Is.EqualTo(new[] { "Successful connection to database." }));
            }
            Assert.That(Get<TextBox>(form, "textBoxMysqlServer").Text, Is.EqualTo("localhost"));
            Assert.That(Get<TextBox>(form, "textBoxMysqlDatabase").Text, Is.EqualTo("superticker_test"));
        }

        [Test]
        public void GetDBInfoNeedsAURLAndAServerThatAnswers()
        {
            var form = Open(Settings());
            var url = Get<TextBox>(form, "textBoxFlowURL");
            url.Text = "";
            Assert.That(Answering(DialogResult.OK, () => Click(form, "radButtonGetDBInfo")), Is.EqualTo(new[] { "Please enter a Flow URL" }));
            // Nothing listens on port 8191, so the request fails and a message box reports it.
            url.Text = "localhost:8191/chameleon";
            Assert.That(Answering(DialogResult.OK, () => Click(form, "radButtonGetDBInfo")), Is.EqualTo(new[] { "Couldn't get attributes from that url" }));
        }
    }
}
