using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace OblaLio.Api.V19
{
    /// <summary>
    ///     Represents a markup representation of a command with state.
    /// </summary>
    public class CommandData<T>
        where T : class
    {
        /// <summary>
        /// One serializer per closed type T, built once because XmlSerializer construction is
        /// costly.
        /// </summary>
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(T));

        /// <summary>
        ///     Initializes a new instance.
        /// </summary>
        protected CommandData() { }

        /// <summary>
        ///     Returns an XML literal form of the data held by the object.
        /// </summary>
        /// <returns>
        ///     An XML literal form of the data held by the object.
        /// </returns>
        public override string ToString()
        {
            using (StringWriter sw = new StringWriter())
            {
                // No newlines and no declaration, so the output is a single-line XML fragment.
                var xmlWriterSettings = new XmlWriterSettings { NewLineChars = string.Empty, OmitXmlDeclaration = true };
                using (XmlWriter w = XmlWriter.Create(sw, xmlWriterSettings))
                {
                    // An empty namespace set suppresses the default xsi and xsd declarations.
                    var ns = new XmlSerializerNamespaces(
                        new[] { XmlQualifiedName.Empty });
                    // This instance is serialized as T, so T must be the concrete derived type or
                    // serialization fails.
                    serializer.Serialize(w, this, ns);
                }
                return sw.ToString();
            }
        }

        /// <summary>
        ///     Creates a new instance from an XML literal.
        /// </summary>
        /// <param name="text">
        ///     The XML literal.
        /// </param>
        /// <returns>
        ///     A new instance that is equivalent to the instance that
        ///     was serialized to produce the XML literal.
        /// </returns>
        public static T FromString(string text)
        {
            // Null or empty text gives null rather than a parse error.
            if (string.IsNullOrEmpty(text))
                return null;
            using (StringReader r = new StringReader(text))
                return (T)serializer.Deserialize(r);
        }
    }
}
