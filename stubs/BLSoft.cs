// Stand-in for the BLSoft library, which cannot be had here: ErrorLog appends time-stamped lines
// to a log file beside the program, and AgentStatus records a module's latest heartbeat in the
// agent_status table (stubs/stubs.sql) of the database it is given.
using System;
using System.IO;
using MySql.Data.MySqlClient;

namespace BLSoft
{
    public enum ErrorLogType
    {
        File
    }

    public static class ErrorLog
    {
        static readonly object locker = new object();

        static readonly string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt");

        public static void Log(ErrorLogType type, string text)
        {
            lock (locker)
            {
                File.AppendAllText(fileName, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}  {text}{Environment.NewLine}");
            }
        }
    }

    public class AgentStatus
    {
        readonly string connectionString;

        public string ModuleName { get; set; } = string.Empty;

        public AgentStatus(string server, int port, string database, string user, string password)
        {
            connectionString = new MySqlConnectionStringBuilder
            {
                Server = server,
                Port = (uint)port,
                Database = database,
                UserID = user,
                Password = password,
                CharacterSet = "utf8mb4"
            }.ConnectionString;
        }

        public void HeartBeat(bool ok, string message, int interval)
        {
            try
            {
                using (var conn = new MySqlConnection(connectionString))
                using (var cmd = new MySqlCommand("REPLACE INTO agent_status (module, ok, message, `interval`, time) " +
                    "VALUES (@module, @ok, @message, @interval, NOW())", conn))
                {
                    cmd.Parameters.AddWithValue("@module", ModuleName);
                    cmd.Parameters.AddWithValue("@ok", ok);
                    cmd.Parameters.AddWithValue("@message", message);
                    cmd.Parameters.AddWithValue("@interval", interval);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ErrorLogType.File, $"{ModuleName}: heartbeat failed: {ex.Message}");
            }
        }
    }
}
