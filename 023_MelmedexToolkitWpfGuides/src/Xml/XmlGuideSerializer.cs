using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    /// <summary>
    /// Provides the XML topic serializer.
    /// </summary>
    public class XmlGuideSerializer
    {
        // Registers the nested types of XmlGuideTopics as extra known types, so elements typed
        // by them can be read without their own XmlInclude. Built once and shared, since each
        // construction with extra types generates a dynamic assembly.
        private static readonly XmlSerializer CachedSerializer = new XmlSerializer(typeof(XmlGuideTopics), typeof(XmlGuideTopics).GetNestedTypes());

        /// <summary>
        /// Deserializes the topics from the specified XML stream.
        /// </summary>
        /// <param name="stream">The XML stream to deserialize.</param>
        /// <returns>An enumeration of topics.</returns>
        public IEnumerable<IMelmedexControlGuideTopic> Deserialize(Stream stream)
        {
            XmlSerializer serializer = CachedSerializer;

            // DTDs are prohibited and no resolver is set, so entity expansion and external fetches
            // never run while reading.
            using (XmlTextReader reader = new XmlTextReader(new StreamReader(stream)) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
            {
                // A root the serializer does not recognize yields an empty array instead of an
                // exception.
                if (serializer.CanDeserialize(reader))
                {
                    return ((XmlGuideTopics)serializer.Deserialize(reader)).Topic;
                }
            }

            return new IMelmedexControlGuideTopic[0];
        }
    }
}
