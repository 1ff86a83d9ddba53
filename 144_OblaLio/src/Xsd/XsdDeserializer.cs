namespace OblaLio.Xsd
{
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// Reads custom UI markup (ribbon, tool options panel) into the classes generated from its
    /// schema.
    /// </summary>
    public static class XsdDeserializer
    {
        public static T Deserialize<T>(string xml)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
