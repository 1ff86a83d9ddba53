using System;
using System.Xml;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// Class to store the custom attributes we use in the xml.
    /// </summary>
    public static class XmlFormatHelper
    {
        /// <summary>
        /// Writes the type attribute.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="writer">The writer.</param>
        public static void WriteTypeAttribute(Type type, XmlWriter writer)
        {
            // Types with no XML type data get no sctype attribute at all.
            var xmlType = XmlTypeData.FromType(type);
            if (xmlType == null)
                return;
            WriteTypeAttribute(xmlType, writer);
        }

        internal static void WriteTypeAttribute(XmlTypeData type, XmlWriter writer)
        {
            // Writes the custom "sctype" attribute that names the serialized type.
            writer.WriteAttributeString("sctype", type.SerializeTypeName);
        }

        /// <summary>
        /// Writes the null attribute.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public static void WriteNullAttribute(XmlWriter writer)
        {
            // Uses the xsi prefix with a null namespace, so the writer must resolve "xsi" to a
            // declared namespace.
            writer.WriteAttributeString("xsi", "nil", null, "true");
        }

        /// <summary>
        /// Writes the obsolete attribute.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <param name="writer">The writer.</param>
        internal static void WriteObsoleteAttribute(int version, XmlWriter writer)
        {
            // XmlConvert keeps the number culture-invariant, e.g. 1200 is written as "1200".
            writer.WriteAttributeString("obsolete", XmlConvert.ToString(version));
        }

        /// <summary>
        /// Writes the version attribute.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <param name="writer">The writer.</param>
        internal static void WriteVersionAttribute(int version, XmlWriter writer)
        {
            writer.WriteAttributeString("version", XmlConvert.ToString(version));
        }
    }
}
