using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// XML text of a user profile or of a radio mission plan, and back. The text carries no XML
    /// declaration, so it reads back whichever encoding the caller writes it to a file in.
    /// </summary>
    public static class RPMXMLSerializer<T> where T : class
    {
        public static string Serialize(T obj)
        {
            using (var stringWriter = new StringWriter())
            {
                using (var writer = XmlWriter.Create(stringWriter, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
                    new XmlSerializer(typeof(T)).Serialize(writer, obj);
                return stringWriter.ToString();
            }
        }

        /// <summary>Null for empty text; text that is not such a document throws.</summary>
        public static T DeSerialize(string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return null;
            using (var reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
