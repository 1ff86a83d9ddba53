/*
 * Holds the saved section texts of a published planar cross section while it is being read back.
 * GetRealObject builds and caches the PublishedPlanarCrossSectionDef from this proxy, and
 * SetObjectData passes the proxy to it.
 */
using System.Runtime.Serialization;

using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
    internal class PublishedPlanarCrossSectionDef_v1 : DeserializationProxy, IDeserializationProxy, Xml.Serialization.IHasXmlUnknownData
    {
        internal IText[] sectionTexts = default(IText[]);

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // The key sectionTexts must match the name used when saving.
            GetValue(info, "sectionTexts", out sectionTexts);
        }
        public void SetObjectData(object obj)
        {
            ((PublishedPlanarCrossSectionDef)obj).SetObjectData(this);
        }
        private PublishedPlanarCrossSectionDef realObject;
        public object GetRealObject()
        {
            // Created once and reused, so all references share one object.
            if (realObject == null)
                realObject = new PublishedPlanarCrossSectionDef(this);
            return realObject;
        }
    }
}
