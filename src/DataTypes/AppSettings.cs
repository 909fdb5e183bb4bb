/*
 * Holds the company folder setting and saves it to, or loads it from, an XML file through one
 * shared serializer.
 */
using System.IO;
using System.Xml.Serialization;

namespace pConOrderImport.DataTypes
{
    public class AppSettings
    {
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));

        public string CompanyPath { get; set; }

        public static void SerializeToXML(AppSettings settings, string filename)
        {
            // File.Create overwrites an existing file, so saving replaces the whole settings file.
            using (var stream = File.Create(filename))
                serializer.Serialize(stream, settings);
        }

        public static AppSettings DeserializeFromXML(string filename)
        {
            using (var stream = File.OpenRead(filename))
                return (AppSettings)serializer.Deserialize(stream);
        }
    }
}
