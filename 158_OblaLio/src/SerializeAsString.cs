using System.IO;
using System.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Base of a class that is written to and read from a string as XML (the part timestamps and id
    /// tables an add-in stores with what it transfers).
    /// </summary>
    public class SerializeAsString<T> where T : SerializeAsString<T>
    {
        public string Serialize()
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer<T>().Serialize(writer, (T)this);
                return writer.ToString();
            }
        }

        public static T Deserialize(string text)
        {
            using (StringReader reader = new StringReader(text))
            {
                return new XmlSerializer<T>().Deserialize(reader);
            }
        }
    }
}
