// Stand-in for the CAD host's journal and its XML writer (OblaLio.Journal,
// OblaLio.Xml.Serialization): XML without namespaces through XmlSerializer.
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace OblaLio.Journal
{
    public partial class JournalManager
    {
        public static JournalManager Instance { get; } = new JournalManager();

        /// <summary>The step of the journal being replayed; 0 when none is.</summary>
        public int JournalReplayingStepNumber { get; set; }
    }
}

namespace OblaLio.Xml.Serialization
{
    public static class XmlNoNamespaceWriter
    {
        public static string ToXmlString<T>(T value, Type[] extraTypes = null)
        {
            var serializer = new XmlSerializer(value == null ? typeof(T) : value.GetType(), extraTypes ?? new Type[0]);
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                serializer.Serialize(writer, value, namespaces);
            return text.ToString();
        }

        public static T FromXmlString<T>(string xml)
        {
            using (var reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
