/*
 * Plain public fields that Globals serializes with XmlSerializer as one entry of instances.xml,
 * and that FormMain.Settings takes to set up one window.
 */
namespace dummyReader
{
    /// <summary>
    /// The saved settings of one FormMain window.
    /// </summary>
    public class Instance
    {
        public string name;
        public string MySQLServer;
        public string MySQLUserid;
        public string MySQLPassword;
        public string DatabaseName;
        public int clockInterval;
        public bool enabled;
        public string flowURL;
        public string contentGroup;
        public string accessToken;
        public int maxDays;
        public bool removeLinks;
        public string accountFilter;
    }
}
