/*
 * Reads an XML panel schema from a resource location and leaves it to subclasses to turn that
 * location into a stream. The stream is parsed with DTD processing prohibited and no external
 * resolver. Content whose root does not match the schema yields an empty schema instead of an
 * exception.
 */
using System;
using System.IO;
using System.Xml;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema;
using Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema;

namespace Melmedex.Toolkit.Wpf.ViewModels.Xml.Utilities
{
    /// <summary>
    /// Base class for a serializer for converting <see cref="XmlPanelSchema"/> instances to/from Xml.
    /// </summary>
    public abstract class XmlPanelSerializerBase : IXmlPanelSerializer
    {
        /// <summary>
        /// One shared serializer for the schema and its nested types, built once per process
        /// because constructing an XmlSerializer with extra types is costly.
        /// </summary>
        private static readonly System.Xml.Serialization.XmlSerializer CachedSerializer = new System.Xml.Serialization.XmlSerializer(typeof(XmlPanelSchema), typeof(XmlPanelSchema).GetNestedTypes());

        /// <inheritdoc/>
        public IXmlPanelSchema Deserialize(Uri resourceFile)
        {
            return Deserialize(GetStream(resourceFile));
        }

        /// <summary>
        /// Get the stream associated to the <paramref name="resource"/>.
        /// </summary>
        /// <param name="resource">Resource location.</param>
        protected abstract Stream GetStream(Uri resource);

        private IXmlPanelSchema Deserialize(Stream stream)
        {
            var serializer = CachedSerializer;
            using (var reader = new XmlTextReader(new StreamReader(stream)) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
            {
                if (serializer.CanDeserialize(reader))
                {
                    return (XmlPanelSchema)serializer.Deserialize(reader);
                }
            }

            return new XmlPanelSchema();
        }
    }
}
