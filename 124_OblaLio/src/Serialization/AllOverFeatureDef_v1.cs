/*
 * Proxy that rebuilds an AllOverFeatureDef during deserialization. It reads no entries of its own,
 * so it holds only what its base proxy class holds.
 */
#nullable enable

namespace OblaLio.Serialization
{
    internal class AllOverFeatureDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        private OblaLio.AllOverFeatureDef? def;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }
        public void SetObjectData(object obj)
        {
            ((OblaLio.AllOverFeatureDef)obj).SetObjectData(this);
        }
        public object GetRealObject()
        {
            // The real object is created on the first call only and then cached, so every later
            // call returns that same instance.
            if (def == null)
                def = new OblaLio.AllOverFeatureDef(this);
            return def;
        }
    }
}
