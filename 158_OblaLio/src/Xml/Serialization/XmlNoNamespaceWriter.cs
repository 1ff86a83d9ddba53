/*
 * Writes XML with namespaces removed: element and attribute names go out with null prefix and
 * namespace, xmlns declarations are dropped, qualified names lose their namespace, and no XML
 * declaration is written. Dropping an attribute takes three calls in order: WriteStartAttribute
 * sets skipAttribute, WriteString discards text while it is set, and WriteEndAttribute clears it.
 * The static helpers put this writer, or an XmlReader, over a string, StringWriter or file reader
 * and run an XmlSerializer of T through it.
 */
using System.IO;
using System.Xml;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// Class to write out xml without a namespace.
    /// </summary>
    public class XmlNoNamespaceWriter : XmlTextWriter
    {
        /// <summary>
        /// True only between the start and end of an xmlns attribute; while it is true, all
        /// WriteString calls are discarded.
        /// </summary>
        private bool skipAttribute;

        public static string ToXmlString<T>(T obj, System.Xml.Serialization.XmlAttributeOverrides overrides = null)
        {
            using (StringWriter writer = new StringWriter())
            {
                // Overrides are used only when given; otherwise the serializer comes from its
                // parameterless constructor.
                var serializer = (overrides != null) ? new XmlSerializer<T>(overrides) : new XmlSerializer<T>();
                // The XML writer is disposed before writer.ToString runs, so its buffered output
                // reaches the StringWriter first.
                using (XmlTextWriter xw = new XmlNoNamespaceWriter(writer))
                    serializer.Serialize(xw, obj);
                return writer.ToString();
            }
        }

        public static T FromXmlString<T>(string xml)
        {
            XmlSerializer<T> serializer = new XmlSerializer<T>();
            return FromXmlString<T>(xml, serializer);
        }

        public static T FromXmlString<T>(string xml, XmlSerializer<T> serializer)
        {
            using (StringReader reader = new StringReader(xml))
            {
                // Default reader settings apply here; the overload taking XmlReaderSettings lets
                // callers change them.
                using (XmlReader xr = XmlReader.Create(reader))
                    return (T)serializer.Deserialize(xr);
            }
        }

        public static T FromXmlString<T>(string xml, XmlSerializer<T> serializer, XmlReaderSettings xmlReaderSettings)
        {
            using (StringReader reader = new StringReader(xml))
            {
                using (XmlReader xr = XmlReader.Create(reader, xmlReaderSettings))
                    return (T)serializer.Deserialize(xr);
            }
        }

        public static T FromXmlFile<T>(string filename, XmlSerializer<T> serializer)
        {
            // StreamReader picks the encoding from a byte order mark and otherwise reads the file
            // as UTF-8.
            using (StreamReader reader = new StreamReader(filename))
            {
                using (XmlReader xr = XmlReader.Create(reader))
                    return (T)serializer.Deserialize(xr);
            }
        }

        public XmlNoNamespaceWriter(TextWriter writer)
            : base(writer)
        {
        }

        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            // Prefix and namespace are discarded, so an element in any namespace is written by its
            // local name alone.
            base.WriteStartElement(null, localName, null);
        }

        public override void WriteStartDocument()
        {
            //Do nothing to override the xml version info.
        }

        public override void WriteStartAttribute(string prefix, string localName, string ns)
        {
            // Catches both prefixed declarations such as xmlns:xsi and the default xmlns
            // declaration. Other prefixed attributes keep only their local name, so xsi:nil
            // becomes nil.
            if (prefix == "xmlns" || localName == "xmlns")
            {
                skipAttribute = true;
                return;
            }
            base.WriteStartAttribute(null, localName, null);
        }

        public override void WriteString(string text)
        {
            if (skipAttribute)
                return;
            base.WriteString(text);
        }

        public override void WriteEndAttribute()
        {
            if (!skipAttribute)
                base.WriteEndAttribute();
            skipAttribute = false;
        }

        public override void WriteQualifiedName(string localName, string ns)
        {
            // With a null namespace only the local name is written, so no prefix has to be
            // declared for it.
            base.WriteQualifiedName(localName, null);
        }
    }
}
