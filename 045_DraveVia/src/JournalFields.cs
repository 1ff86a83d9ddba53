using System;
using System.IO;
using System.Reflection;
using System.Xml;

namespace DraveVia
{
    /// <summary>
    /// Reads back a struct that the journal wrote field by field: each public field, in
    /// FieldInfoComparer order, as an element named after it, its value read as a call argument.
    /// </summary>
    internal static class JournalFields
    {
        /// <summary>
        /// Sets the public fields of the boxed struct from the elements at the reader, which is on
        /// the first field's start tag; it is left after the last field's end tag.
        /// </summary>
        internal static void Read(JournalXmlReader reader, object boxed, object returned)
        {
            FieldInfo[] fields = boxed.GetType().GetFields();
            Array.Sort(fields, new FieldInfoComparer());
            foreach (FieldInfo field in fields)
            {
                if (reader.NodeType != XmlNodeType.Element || reader.Name != field.Name)
                {
                    throw new InvalidDataException();
                }

                string length = reader.GetAttribute("length");
                reader.Read();
                if (reader.NodeType != XmlNodeType.EndElement)
                {
                    object ret = returned == null ? null : field.GetValue(returned);
                    field.SetValue(boxed, Parameters.GetArgument(reader, field.FieldType, length, ret));
                }

                if (reader.NodeType != XmlNodeType.EndElement || reader.Name != field.Name)
                {
                    throw new InvalidDataException();
                }

                reader.Read();
            }
        }
    }
}
