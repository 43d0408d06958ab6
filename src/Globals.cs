using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace dummyReader
{
    public static class Globals
    {
        /// <summary>
        /// Set when the program is leaving, so that closing an instance window keeps the instance.
        /// </summary>
        public static bool exit = false;

        /// <summary>
        /// The instances kept for the next start; each FormMain adds itself when it closes on exit.
        /// </summary>
        public static List<Instance> instances = new List<Instance>();

        public static readonly string instancesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "instances.xml");

        static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<Instance>));

        public static List<Instance> LoadInstances()
        {
            if (!File.Exists(instancesFile))
            {
                return new List<Instance>();
            }
            using (var stream = File.OpenRead(instancesFile))
            {
                return (List<Instance>)serializer.Deserialize(stream);
            }
        }

        public static void SaveInstances()
        {
            using (var stream = File.Create(instancesFile))
            {
                serializer.Serialize(stream, instances);
            }
        }
    }
}
