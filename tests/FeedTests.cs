/*
 * Tests of reading a feed from a Python graph server on port 8189 that serves the JSON in a temp
 * file, which WriteData rewrites to change what the next read gets. The server runs for the whole
 * fixture, while each test empties the tables and closes its windows. Read clicks Read Now, waits
 * until the status box no longer ends in Reading Feed, and returns the text after the first double
 * space.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dummyReader;
using Newtonsoft.Json;
using NUnit.Framework;
using static tests.Helpers;

namespace tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class FeedTests
    {
        static readonly string dataFile = Path.Combine(Path.GetTempPath(), "graph_test_data.json");
        Process graph;

        [OneTimeSetUp]
        public void StartGraph()
        {
            WriteData();
            graph = StartServer(8189, "stubs/graph_server.py", dataFile);
        }

        [OneTimeTearDown]
        public void StopGraph() => graph.Kill();

        [SetUp]
        public void SetUp() => ClearDatabase();

        [TearDown]
        public void TearDown() => CloseAll();

        /// <summary>
        /// One post as the server returns it; updated_time is daysAgo days before now in UTC, so
        /// against maxDays 3 a post 5 days old is too old.
        /// </summary>
        static object Post(string id, string author, string message, int daysAgo = 0, object attachments = null) => new
        {
            id, message, attachments, type = "status", from = new { name = author, id = "u-" + author },
            updated_time = DateTime.UtcNow.AddDays(-daysAgo).ToString("yyyy-MM-dd'T'HH:mm:ss+0000")
        };

        static object Media(string src) => new { media = new { image = new { src } } };

        static void WriteData(params object[] posts)
        {
            // Group g1 holds the posts and g2 none; users maps u-<name> ids to a name and picture,
            // which the reader stores as the from and avatar tags.
            var data = new
            {
                access_token = "test-token",
                groups = new[] { new { id = "g1", name = "News", privacy = "OPEN", posts }, new { id = "g2", name = "Quiet", privacy = "OPEN", posts = new object[0] } },
                users = new[] { "Ada", "Alan", "Mallory" }.ToDictionary(name => "u-" + name, name => new { name, picture = name + ".png" })
            };
            File.WriteAllText(dataFile, JsonConvert.SerializeObject(data, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
        }

        static string Read(FormMain form)
        {
            var status = Get<TextBox>(form, "textBoxStatus");
            Click(form, "radButtonReadNow");
            Until(() => !status.Text.EndsWith("Reading Feed"));
            return status.Text.Substring(status.Text.IndexOf("  ") + 2);
        }

        [Test]
        public void ReadNowWritesTopicsPostsAndTagsThenFollowsTheFeed()
        {
            WriteData(Post("p1", "Ada", "First", attachments: new { data = new[] { Media("one.png") } }), Post("p2", "Alan", "Second"), Post("p3", "Ada", "Third"));
            var settings = Settings(enabled: true);
            settings.accessToken = "";
            var form = Open(settings);
            // The settings carry no token and the box gets one after opening, so a successful read
            // shows that the read takes the box's text.
            Get<TextBox>(form, "radTextBoxAccessToken").Text = "test-token";

            Assert.That(Read(form), Is.EqualTo("Feed read successfully."));
            Assert.That(Rows("SELECT name, broadcastName, hubID FROM custom_topic"), Is.EqualTo(new[] { "News|News|NULL" }));
            var source = Scalar("SELECT ID FROM data_source");
            // Priorities count down in feed order, 3, 2, 1 for three posts, and every row points
            // to the single data_source row.
            Assert.That(Rows("SELECT datafeedChar, priority, sourceID FROM custom ORDER BY ID"),
                Is.EqualTo(new[] { $"p1|3|{source}", $"p2|2|{source}", $"p3|1|{source}" }));
            Assert.That(Rows("SELECT `key`, `value` FROM custom_tag JOIN custom ON ID = customID WHERE datafeedChar = 'p1' ORDER BY `key`"),
                Is.EqualTo(new[] { "avatar|Ada.png", "from|Ada", "message|First", "photo|one.png", "post_type|status" }));
            Assert.That(Scalar("SELECT message FROM agent_status"), Is.EqualTo("Feed read successfully."));

            // Second read: p1 leaves the feed and p3 is dated a day back, so p1's row goes, p2 and
            // p3 keep their priorities and p3's lastModified is no longer today.
            WriteData(Post("p2", "Alan", "Second"), Post("p3", "Ada", "Third", daysAgo: 1));
            Assert.That(Read(form), Is.EqualTo("Feed read successfully."));
            Assert.That(Rows("SELECT datafeedChar, priority, DATE(lastModified) = CURDATE() FROM custom ORDER BY ID"), Is.EqualTo(new[] { "p2|2|1", "p3|1|0" }));
            // Eight tags are four each for the two posts without a photo; p1's five went with its
            // row, and the topic is not duplicated.
            Assert.That(Scalar("SELECT COUNT(*) FROM custom_tag"), Is.EqualTo(8));
            Assert.That(Scalar("SELECT COUNT(*) FROM custom_topic"), Is.EqualTo(1));
        }

        [Test]
        public void AMissingOrRefusedTokenOrAnUnreachableDatabaseIsReportedAndWritesNothing()
        {
            WriteData(Post("p1", "Ada", "First"));
            var settings = Settings(enabled: true);
            settings.accessToken = "";
            var form = Open(settings);
            Assert.That(Read(form), Is.EqualTo("Access Token has not been set"));

            Get<TextBox>(form, "radTextBoxAccessToken").Text = "stolen-token";
            // A token the server refuses gets HTTP 400; its text reaches the status and a not-ok
            // heartbeat, and nothing is written to custom.
            Assert.That(Read(form), Does.Contain("(400) Bad Request"));
            Assert.That(Scalar("SELECT COUNT(*) FROM custom"), Is.EqualTo(0));
            Assert.That(Scalar("SELECT CONCAT(ok, message) FROM agent_status"), Does.StartWith("0").And.Contain("400"));

            Get<TextBox>(form, "radTextBoxAccessToken").Text = "test-token";
            // MySQLPort is a private string field; setting it to 1 by reflection breaks only the
            // database connection while the graph server still answers.
            typeof(FormMain).GetField("MySQLPort", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, "1");
            Assert.That(Read(form), Is.EqualTo("Error connecting to the database"));
            Assert.That(Scalar("SELECT CONCAT(ok, message) FROM agent_status"), Is.EqualTo("0Error connecting to the database"));
            Assert.That(Scalar("SELECT COUNT(*) FROM custom"), Is.EqualTo(0));
        }

        [Test]
        public void TheReadKeepsToItsSettings()
        {
            Scalar("INSERT INTO sr_users_hub (ID, hub_name) VALUES (7, 'Sales')");
            // Only recent should be kept; the others are 5 days old against maxDays 3, by an
            // author outside the account filter, only a link, and without a message.
            WriteData(
                Post("recent", "Ada", "## Title\n> See https://example.com/a?b=1 (https://example.com/c) **now** [ok]",
                    attachments: new { data = new[] { new { subattachments = new { data = new[] { Media("sub.png") } } } } }),
                Post("old", "Ada", "Old", daysAgo: 5),
                Post("stranger", "Mallory", "Not followed"),
                Post("links", "Ada", "https://example.com/only"),
                Post("empty", "Ada", null));
            var settings = Settings(enabled: true);
            settings.removeLinks = false;
            settings.contentGroup = "Sales";
            settings.accountFilter = "Ada|";
            var form = Open(settings);
            Get<CheckBox>(form, "radCheckBoxRemoveLinks").Checked = true;
            // The settings say links kept and 7 days, but the controls change after opening, so
            // the read follows the controls: links removed, 3 days.
            Get<NumericUpDown>(form, "radSpinEditorMaxDays").Value = 3;

            Assert.That(Read(form), Is.EqualTo("Feed read successfully."));
            Assert.That(Rows("SELECT hubID FROM custom_topic"), Is.EqualTo(new[] { "7" }));
            Assert.That(Rows("SELECT datafeedChar FROM custom"), Is.EqualTo(new[] { "recent" }));
            // Heading and quote markers, bold stars and brackets are stripped and both links
            // removed, the second with its parentheses, leaving three spaces after See; the photo
            // comes from a subattachment.
            Assert.That(Rows("SELECT `value` FROM custom_tag WHERE `key` IN ('message', 'photo') ORDER BY `key`"),
                Is.EqualTo(new[] { "Title\nSee   now ok", "sub.png" }));
        }

        [Test]
        public void PlayCountsDownEachSecondAndPauseStops()
        {
            var form = Open(Settings());
            var clock = Get<TextBox>(form, "textBoxClock");
            Assert.That(Get<Button>(form, "radButtonReadNow").Enabled, Is.False);

            Click(form, "radButtonPlayPause");
            Assert.That(Get<Button>(form, "radButtonReadNow").Enabled, Is.True);
            // The countdown starts at 15:00, so reaching 14:58 within 5 seconds shows it steps
            // once a second.
            Until(() => clock.Text == "14:58", 5);

            Click(form, "radButtonPlayPause");
            var paused = clock.Text;
            var watch = Stopwatch.StartNew();
            // Waiting 1.5 seconds covers at least one tick, so an unchanged clock shows the pause
            // holds.
            Until(() => watch.ElapsedMilliseconds > 1500);
            Assert.That(clock.Text, Is.EqualTo(paused));

            Get<NumericUpDown>(form, "numericUpDownDatafeedInterval").Value = 2;
            // Setting the interval resets the clock to it at once, 2 giving 2:00, without waiting
            // for a tick.
            Assert.That(clock.Text, Is.EqualTo("2:00"));
        }
    }
}
