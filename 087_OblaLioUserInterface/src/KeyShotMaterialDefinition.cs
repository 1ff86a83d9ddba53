/*
 * Reads a material description from XML with a material_info root, holding a name, a type and a
 * list of parameters. FromString turns XML text into an instance, returning null instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OblaLio.UserInterface
{
    [Serializable()]
    [XmlRoot("material_info")]
    [XmlType("material_info")]
    public class KeyShotMaterialDefinition
    {
        public KeyShotMaterialDefinition()
        {
            // Parameters starts as an empty list rather than null.
            Parameters = new List<KeyShotMaterialParameter>();
        }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("type")]
        public string Type { get; set; }

        [XmlArray("parameters")]
        public List<KeyShotMaterialParameter> Parameters { get; set; }

        public static KeyShotMaterialDefinition FromString(string s)
        {
            // Null or empty text yields null without building a serializer.
            if(string.IsNullOrEmpty(s))
            {
                return null;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(KeyShotMaterialDefinition));
                using (System.IO.StringReader reader = new System.IO.StringReader(s))
                {
                    KeyShotMaterialDefinition definition = (KeyShotMaterialDefinition)serializer.Deserialize(reader);
                    return definition;
                }
            }
            catch (Exception)
            {
                // Any deserialization failure, such as malformed XML or a different root element,
                // also yields null, so callers see the same result as for empty input.
                return null;
            }
        }
    }
}
