/*
 * Holds the saved section texts of a published composite cross section while it is being read
 * back. GetRealObject builds and caches the PublishedCompositeCrossSectionDef from this proxy, and
 * SetObjectData passes the proxy to it.
 */
using System.Runtime.Serialization;

using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
    internal class PublishedCompositeCrossSectionDef_v1 : DeserializationProxy, IDeserializationProxy, Xml.Serialization.IHasXmlUnknownData
    {
        /// <summary>
        /// An array of texts; it may be null if the stored entry was null.
        /// </summary>
        internal IText[] sectionTexts = default(IText[]);

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "sectionTexts", out sectionTexts);
        }
        public void SetObjectData(object obj)
        {
            ((PublishedCompositeCrossSectionDef)obj).SetObjectData(this);
        }
        private PublishedCompositeCrossSectionDef realObject;
        public object GetRealObject()
        {
            // Created once and reused, so all references share one object.
            if (realObject == null)
                realObject = new PublishedCompositeCrossSectionDef(this);
            return realObject;
        }
    }
}
