/*
 * Deserialization proxy for a CoaxialFeatureDef. It has no fields to read, builds the real object
 * from itself on demand and passes itself back through SetObjectData.
 */
#nullable enable

namespace OblaLio.Serialization
{
    internal class CoaxialFeatureDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        private OblaLio.CoaxialFeatureDef? def;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }
        /// <summary>
        /// The real object copies what it needs from this proxy. An obj of any other type makes the
        /// cast throw InvalidCastException.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((OblaLio.CoaxialFeatureDef)obj).SetObjectData(this);
        }
        public object GetRealObject()
        {
            if (def == null)
                def = new OblaLio.CoaxialFeatureDef(this);
            return def;
        }
    }
}
