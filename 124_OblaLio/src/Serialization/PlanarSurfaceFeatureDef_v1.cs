/*
 * Proxy for a PlanarSurfaceFeatureDef. Its Deserialize reads nothing, so the proxy carries only
 * what its base class holds.
 */
#nullable enable

namespace OblaLio.Serialization
{
    internal class PlanarSurfaceFeatureDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        private OblaLio.PlanarSurfaceFeatureDef? def;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }
        public void SetObjectData(object obj)
        {
            ((OblaLio.PlanarSurfaceFeatureDef)obj).SetObjectData(this);
        }
        public object GetRealObject()
        {
            // Created once and kept in def, so repeated calls hand back one object.
            if (def == null)
                def = new OblaLio.PlanarSurfaceFeatureDef(this);
            return def;
        }
    }
}
