/*
 * Helpers that drive FormMain windows from Instance settings on the test's STA thread, pumping the
 * message loop while waiting and answering message boxes, and that read the superticker_test MySQL
 * database and start Python servers from the repository root. CloseAll restores the program's
 * globals so each test starts as the first one did.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dummyReader;
using MySql.Data.MySqlClient;
using NUnit.Framework;

namespace tests
{
    /// <summary>
    /// Drives the program's windows as a user would, and reads the test database.
    /// </summary>
    static class Helpers
    {
        public const string ConnectionString = "server=localhost;user id=Updater;password=updater-pass;database=superticker_test";

        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            // Walks up from the test output directory to the first folder holding stubs, which is
            // where the server scripts are run from.
            var dir = new DirectoryInfo(TestContext.CurrentContext.TestDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
            {
                dir = dir.Parent;
            }
            return dir.FullName;
        }

        /// <summary>
        /// Settings that reach the test database with the README's password.
        /// </summary>
        public static Instance Settings(string name = "test", bool enabled = false) => new Instance
        {
            name = name, MySQLServer = "localhost", MySQLUserid = "Updater", MySQLPassword = "updater-pass",
            DatabaseName = "superticker_test", clockInterval = 15, enabled = enabled, flowURL = "localhost:8190/chameleon",
            contentGroup = "Global", accessToken = "test-token", maxDays = 7, removeLinks = true, accountFilter = ""
        };

        /// <summary>
        /// Opens an instance window as the main window does and waits for its startup connection test.
        /// </summary>
        public static FormMain Open(Instance instance)
        {
            var form = new FormMain();
            form.Settings(instance);
            form.Show();
            // The picture box gets an image when the startup connection test ends, passed or
            // failed, so callers can check the controls at once.
            Until(() => Get<PictureBox>(form, "pictureBoxDBStatus").Image != null);
            return form;
        }

        public static void CloseAll()
        {
            // exit true makes each FormMain keep its instance instead of asking to be deleted;
            // DoEvents lets the closes finish before the globals are reset for the next test.
            Globals.exit = true;
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
            Application.DoEvents();
            Globals.exit = false;
            Globals.instances.Clear();
        }

        /// <summary>
        /// Searches the whole control tree; Single throws when the name is missing or used twice.
        /// </summary>
        public static T Get<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Shows the page that holds the button, as a user must before clicking it.
        /// </summary>
        public static void Click(Form form, string name)
        {
            var button = Get<Button>(form, name);
            var page = button.Parent;
            while (!(page is TabPage))
            {
                page = page.Parent;
            }
            ((TabControl)page.Parent).SelectedTab = (TabPage)page;
            button.PerformClick();
        }

        public static void Until(Func<bool> condition, int seconds = 30)
        {
            var watch = Stopwatch.StartNew();
            // DoEvents keeps the window's timers and handlers running while waiting; the assertion
            // fails the test once seconds, 30 by default, have passed.
            while (!condition())
            {
                Assert.That(watch.Elapsed.TotalSeconds, Is.LessThan(seconds), "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs action, answering each message box that it shows; returns their texts.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            var texts = new List<string>();
            // MessageBoxForm and its msgbox_text field are private members of Mono's WinForms,
            // where a message box is a managed Form whose text reflection can read.
            var field = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            // A WinForms timer still ticks on this thread inside a message box's modal loop, so
            // the handler answers each box while action waits on it.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToList())
                    {
                        texts.Add((string)field.GetValue(box));
                        // Setting DialogResult closes the modal box and returns answer to the code
                        // that showed it.
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                // Boxes shown after action returns are not answered.
                action();
            }
            return texts;
        }

        public static object Scalar(string sql)
        {
            using (var conn = new MySqlConnection(ConnectionString))
            using (var cmd = new MySqlCommand(sql, conn))
            {
                conn.Open();
                // The first column of the first row, or null when the query returns no rows.
                return cmd.ExecuteScalar();
            }
        }

        public static List<string> Rows(string sql)
        {
            var rows = new List<string>();
            using (var conn = new MySqlConnection(ConnectionString))
            using (var cmd = new MySqlCommand(sql, conn))
            {
                conn.Open();
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        // Each row is its columns joined by |, with NULL standing for database
                        // nulls, e.g. News|News|NULL.
                        rows.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => r.IsDBNull(i) ? "NULL" : Convert.ToString(r.GetValue(i)))));
                    }
                }
            }
            return rows;
        }

        public static void ClearDatabase()
        {
            foreach (var table in new[] { "custom_tag", "custom", "custom_topic", "sr_users_hub", "agent_status", "data_source" })
            {
                Scalar($"DELETE FROM {table}");
            }
        }

        /// <summary>
        /// Starts a stand-in server from stubs/ and waits until it answers on its port.
        /// </summary>
        public static Process StartServer(int port, params string[] args)
        {
            // Runs python3 in the repository root with each argument quoted and the port appended
            // last, e.g. the script, then the data file, then 8189.
            var process = Process.Start(new ProcessStartInfo("python3", string.Join(" ", args.Select(a => $"\"{a}\"")) + $" {port}")
            {
                UseShellExecute = false,
                WorkingDirectory = Root
            });
            // Waits until a TCP connect to the port succeeds, so callers can send requests at
            // once; otherwise the test fails after 30 seconds.
            Until(() =>
            {
                try
                {
                    using (new System.Net.Sockets.TcpClient("127.0.0.1", port)) return true;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    return false;
                }
            });
            return process;
        }
    }
}
