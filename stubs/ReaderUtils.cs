// Stand-in for the ReaderUtils library, which cannot be had here: SourceTracking keeps the data
// sources in the data_source table (stubs/stubs.sql), and FlowConnect reads a Flow server's
// preferences over HTTP (stubs/flow_server.py serves them here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using BLSoft;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;

namespace ReaderUtils
{
    public class SourceTracking
    {
        public enum SourceType
        {
            WORKPLACE
        }

        readonly MySqlConnection connection;
        readonly string tablePrefix;

        public SourceTracking(MySqlConnection connection, string tablePrefix)
        {
            this.connection = connection;
            this.tablePrefix = tablePrefix;
        }

        /// <summary>
        /// Returns the id of the source with this name and type, adding it first when it is missing.
        /// </summary>
        public int GetSourceId(string name, string shortName, SourceType type, string url, string logoURL)
        {
            using (var cmd = new MySqlCommand($"SELECT ID FROM {tablePrefix}data_source WHERE name = @name AND type = @type", connection))
            {
                cmd.Parameters.AddWithValue("@name", name);
                cmd.Parameters.AddWithValue("@type", type.ToString());
                object id = cmd.ExecuteScalar();
                if (id != null)
                {
                    return Convert.ToInt32(id);
                }
                cmd.CommandText = $"INSERT INTO {tablePrefix}data_source (name, shortName, type, url, logoURL) " +
                    "VALUES (@name, @shortName, @type, @url, @logoURL)";
                cmd.Parameters.AddWithValue("@shortName", shortName);
                cmd.Parameters.AddWithValue("@url", url);
                cmd.Parameters.AddWithValue("@logoURL", logoURL);
                cmd.ExecuteNonQuery();
                return (int)cmd.LastInsertedId;
            }
        }
    }

    public class FlowPreferences
    {
        readonly Dictionary<string, string> values;

        public FlowPreferences(Dictionary<string, string> values)
        {
            this.values = values;
        }

        /// <summary>
        /// The preference's value, or "" when there is none.
        /// </summary>
        public string GetValue(string name)
        {
            string value;
            return values.TryGetValue(name, out value) && value != null ? value : string.Empty;
        }
    }

    public class FlowConnect
    {
        readonly string url;

        /// <param name="url">The Flow server's host and path, without a scheme.</param>
        public FlowConnect(string url)
        {
            this.url = url;
        }

        public FlowPreferences GetPreferences()
        {
            var values = new Dictionary<string, string>();
            try
            {
                var request = (HttpWebRequest)WebRequest.Create($"http://{url}/preferences");
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    values = JsonConvert.DeserializeObject<Dictionary<string, string>>(reader.ReadToEnd()) ?? values;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ErrorLogType.File, $"Flow {url}: could not read the preferences: {ex.Message}");
            }
            return new FlowPreferences(values);
        }
    }
}
