/*
 * Wraps XmlSerializer to write objects to XML strings or streams and read them back. Serializers
 * are built once per type and cached in a thread-safe dictionary, except in the overload that
 * takes explicit namespaces, which builds a fresh one on each call. Reading can optionally blank
 * the namespace of every node, so documents load regardless of their declared namespace.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Melmedex.Toolkit.Common.Extensions
{
    public static class XmlSerializerExtensions
    {
        private static readonly ConcurrentDictionary<Type, XmlSerializer> Serializers = new ConcurrentDictionary<Type, XmlSerializer>();

        private static XmlSerializer GetSerializer<T>()
        {
            // The cached serializer is built with the type's nested types as extra types, so
            // instances of those types are recognised during serialization.
            return Serializers.GetOrAdd(typeof(T), t => new XmlSerializer(t, t.GetNestedTypes()));
        }

        public static string Serialize<T>(T item, Encoding encoding)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Serialize<T>(item, encoding, memoryStream);
                memoryStream.Position = 0;
                byte[] bytes = memoryStream.ToArray();
                byte[] preamble = encoding.GetPreamble();
                // Strips the encoding's byte-order mark when the writer emitted one, so the string
                // does not start with an invisible U+FEFF. For example, Encoding.UTF8 writes three
                // preamble bytes, which are skipped here.
                int offset = preamble.Length > 0 && bytes.Length >= preamble.Length
                    && bytes.Take(preamble.Length).SequenceEqual(preamble) ? preamble.Length : 0;

                return encoding.GetString(bytes, offset, bytes.Length - offset);
            }
        }

        public static void Serialize<T>(T item, Encoding encoding, Stream memoryStream)
        {
            XmlSerializer serializer = GetSerializer<T>();
            // The writer is never closed here, so the stream stays open for the caller to rewind
            // or keep writing.
            XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, encoding)
            {
                Formatting = Formatting.Indented,
                Indentation = 4
            };

            serializer.Serialize(xmlWriter, item);
        }

        public static void Serialize<T>(T item, Encoding encoding, Stream memoryStream, XmlSerializerNamespaces namespaces)
        {

            System.Xml.Serialization.XmlSerializer serializer
            = new System.Xml.Serialization.XmlSerializer(typeof(T));

            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings()
            {
                Encoding = encoding,
                Indent = true,
                IndentChars = ("    ")
            };

            var xmlWriter = System.Xml.XmlWriter.Create(memoryStream, settings);

            // The supplied namespaces decide which prefixes and namespace declarations appear on
            // the root element.
            serializer.Serialize(xmlWriter, item, namespaces);
        }

        public static T Deserialize<T>(string item, Encoding encoding)
        {
            using (MemoryStream memoryStream = new MemoryStream(encoding.GetBytes(item)))
            {
                // This path keeps namespaces, so element namespaces must match the serializer's
                // mapping.
                return Deserialize<T>(memoryStream, false);
            }
        }

        internal sealed class NamespaceIgnorantXmlTextReader : XmlTextReader
        {
            /// <summary>
            /// Clearing XmlResolver stops the reader from fetching external resources such as DTDs.
            /// Reporting an empty NamespaceURI for every node lets the serializer match elements
            /// against classes declared with no namespace.
            /// </summary>
            public NamespaceIgnorantXmlTextReader(Stream input) : base(input) { XmlResolver = null; }
            public override string NamespaceURI
            {
                get { return string.Empty; }
            }
        }

        /// <summary>
        /// Deserializes a stream
        /// </summary>
        /// <param name="stream">input stream</param>
        /// <param name="ignoreNamespace">ignore namespace of the xml file to be deserialized</param>
        public static T Deserialize<T>(Stream stream, bool ignoreNamespace)
        {
            XmlSerializer deserializer = GetSerializer<T>();
            if (ignoreNamespace)
            {
                NamespaceIgnorantXmlTextReader reader = new NamespaceIgnorantXmlTextReader(stream);
                return (T)deserializer.Deserialize(reader);
            }
            else
            {
                return (T)deserializer.Deserialize(stream);
            }
        }
    }
}
