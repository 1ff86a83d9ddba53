/*
 * Stands in for a saved start directed jog leader point with no values of its own. It produces one
 * StartDirectedJogLeaderPointDef on the first GetRealObject call and caches it, or passes itself
 * to an existing point via SetObjectData.
 */
using OblaLio.Geometry;
using OblaLio.Annotations;

namespace OblaLio.Serialization
{
    internal class StartDirectedJogLeaderPointDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        private StartDirectedJogLeaderPointDef realObject;
        #endregion Fields

        #region IDeserializationProxy Members
        /// <summary>
        /// Reads nothing; only the cache field exists.
        /// </summary>
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((StartDirectedJogLeaderPointDef)obj).SetObjectData(this);

        }

        public object GetRealObject()
        {
            // Builds the point once and returns that same instance on every later call.
            if (realObject == null) { realObject = new StartDirectedJogLeaderPointDef(this); }
            return realObject;
        }
        #endregion
    }
}
