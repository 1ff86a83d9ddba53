/*
 * Proxy for a PatternFeatureDef. Deserialize reads the pattern moniker, and GetRealObject
 * constructs the real object from this proxy once and returns the cached instance afterward.
 */
#nullable enable

namespace OblaLio.Serialization
{
    internal class PatternFeatureDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        private OblaLio.PatternFeatureDef? def;
        internal IMoniker<IPattern> pattern;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetValue(info, "pattern", out pattern);
        }
        /// <summary>
        /// The real object pulls the pattern moniker from this proxy, and an obj of another type
        /// fails the cast.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((OblaLio.PatternFeatureDef)obj).SetObjectData(this);
        }
        public object GetRealObject()
        {
            if (def == null)
                def = new OblaLio.PatternFeatureDef(this);
            return def;
        }
    }
}
