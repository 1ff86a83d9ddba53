/*
 * Lets XmlSerializer store a string-to-string dictionary as a list of item elements, each holding
 * a key element and a value element, and ReadXml reads back the layout that WriteXml writes.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace OblaLio
{
    public class SettingsDictionary : Dictionary<string, string>, IXmlSerializable
    {
        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // This is checked before Read moves past the start tag, because a self-closing wrapper
            // has no end tag and reading on would consume the next sibling's content.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                var key = reader.ReadElementString("key");
               var value = reader.ReadElementString("value");
                // Add throws on a duplicate key, so XML that repeats a key fails the read.
                Add(key, value);

                reader.ReadEndElement();
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (var keyValue in this)
            {
                writer.WriteStartElement("item");

                writer.WriteElementString("key", keyValue.Key);
                writer.WriteElementString("value", keyValue.Value);

                writer.WriteEndElement();
            }
        }

        #endregion
    }
}
