using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace PrivoRo.Utilities
{
    /// <summary>
    /// XML (de)serialization of the lists that travel to and from the stored procedures as text.
    /// </summary>
    public static class GenericSerializer
    {
        /// <summary>
        /// Reads XmlSerializer's form of T from the text; null or empty text gives default(T).
        /// </summary>
        public static T XMLDeserializer<T>(string Xml)
        {
            if (string.IsNullOrEmpty(Xml))
            {
                return default(T);
            }
            XmlSerializer _Serializer = new XmlSerializer(typeof(T));
            using (StringReader _Reader = new StringReader(Xml))
            {
                return (T)_Serializer.Deserialize(_Reader);
            }
        }

        /// <summary>
        /// Writes the object as an XML document declared UTF-16, the form the procedures read.
        /// </summary>
        public static string XMLSerializeObjectUTF16<T>(T Value)
        {
            XmlSerializer _Serializer = new XmlSerializer(typeof(T));
            using (StringWriter _Writer = new StringWriter())
            {
                _Serializer.Serialize(_Writer, Value);
                return _Writer.ToString();
            }
        }
    }
}
