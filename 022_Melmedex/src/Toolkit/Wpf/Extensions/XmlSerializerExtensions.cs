using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Melmedex.Toolkit.Wpf.Extensions
{
    public static class XmlSerializerExtensions
    {
        private static readonly ConcurrentDictionary<Type, XmlSerializer> Serializers = new ConcurrentDictionary<Type, XmlSerializer>();

        private static XmlSerializer GetSerializer<T>()
        {
            return Serializers.GetOrAdd(typeof(T), t => new XmlSerializer(t, t.GetNestedTypes()));
        }

        /// <summary>
        /// Serialize an item of type T
        /// </summary>
        /// <typeparam name="T">type of item to be serialized</typeparam>
        /// <param name="item">item being serialized</param>
        /// <param name="encoding">type of encoding. As of now we would recommend <see cref="UTF8Encoding"/>, unless there is a compelling reason to do otherwise</param>
        /// <returns>string to be saved</returns>
        public static string Serialize<T>(T item, Encoding encoding)
        {
            // Nested types are passed as extra known types so derived types declared inside T can
            // be serialized.
            var ser = GetSerializer<T>();
            using (MemoryStream msIn = new MemoryStream())
            {
                using (XmlTextWriter writer = new XmlTextWriter(msIn, encoding))
                {
                    ser.Serialize(writer, item);

                    // Read while the writer is still open; the bytes written so far are decoded
                    // with the same encoding, after any preamble written to the stream.
                    byte[] bufferOut = msIn.ToArray();
                    byte[] preamble = encoding.GetPreamble();
                    int offset = preamble.Length > 0 && bufferOut.Length >= preamble.Length
                        && bufferOut.Take(preamble.Length).SequenceEqual(preamble) ? preamble.Length : 0;

                    return encoding.GetString(bufferOut, offset, bufferOut.Length - offset);
                }
            }
        }

        /// <summary>
        /// Deserialize a string into an item of type T
        /// </summary>
        /// <typeparam name="T">type of item</typeparam>
        /// <param name="item">serialized item</param>
        /// <param name="encoding">encoding used during serialization</param>
        public static T Deserialize<T>(string item, Encoding encoding)
        {
            // Deserialize must receive the encoding used by Serialize, or the re-encoded bytes
            // will not match the XML declaration.
            byte[] bufferIn = encoding.GetBytes(item);
            var ser = GetSerializer<T>();
            using (MemoryStream msIn = new MemoryStream(bufferIn))
            {
                return (T)ser.Deserialize(msIn);
            }
        }
    }
}
