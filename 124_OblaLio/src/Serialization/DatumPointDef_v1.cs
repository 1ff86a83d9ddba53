/*
 * Proxy that reads a DatumPointDef's stored point, pin reference monikers, pinned flag and pin
 * reference info. It builds the real object from itself on demand and passes itself back to it
 * through SetObjectData.
 */
#nullable enable

namespace OblaLio.Serialization
{
    internal class DatumPointDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        private OblaLio.DatumPointDef? def;
        internal Geometry.Point3D point;
        internal IMoniker<IEvaluation>[] pinReferenceMonikers;
        internal bool pinned;
        internal IPinReferenceInfo pinReferenceInfo;

        /// <summary>
        /// Deserialize never assigns this field. The attribute ties it to the V20R1 release marker.
        /// </summary>
        [Xml.Serialization.XmlObsoleteField(OblaLio.BuildVersion.MajorReleaseVersions.V20R1)]
        internal bool? visible;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetValue(info, "point", out point);
            GetValue(info, "pinReferenceMonikers", out pinReferenceMonikers);
            GetValue(info, "pinned", out pinned);
            GetValue(info, "pinReferenceInfo", out pinReferenceInfo);
        }
        public void SetObjectData(object obj)
        {
            ((OblaLio.DatumPointDef)obj).SetObjectData(this);
        }
        public object GetRealObject()
        {
            // Lazy creation: the constructor receives this proxy, and the instance is cached so
            // that repeated calls share it.
            if (def == null)
                def = new OblaLio.DatumPointDef(this);
            return def;
        }
    }
}
