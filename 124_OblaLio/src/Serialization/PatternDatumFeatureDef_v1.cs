/*
 * Proxy for a PatternDatumFeatureDef that reads a single pattern moniker and builds the real
 * object from itself once, caching it.
 */
#nullable enable

namespace OblaLio.Serialization
{
    internal class PatternDatumFeatureDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        private OblaLio.PatternDatumFeatureDef? def;
        /// <summary>
        /// This holds a moniker rather than the pattern itself, and the real object receives it
        /// through the proxy.
        /// </summary>
        internal IMoniker<IPattern> pattern;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetValue(info, "pattern", out pattern);
        }
        public void SetObjectData(object obj)
        {
            ((OblaLio.PatternDatumFeatureDef)obj).SetObjectData(this);
        }
        public object GetRealObject()
        {
            // The constructor takes this proxy, so the moniker must already be read by the time it
            // runs.
            if (def == null)
                def = new OblaLio.PatternDatumFeatureDef(this);
            return def;
        }
    }
}
