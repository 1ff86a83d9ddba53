/*
 * Stands in for a saved end directed jog leader point that carries no values of its own. It
 * produces one EndDirectedJogLeaderPointDef, built on the first GetRealObject call and cached, or
 * passes itself to an existing one.
 */
using OblaLio.Geometry;
using OblaLio.Annotations;

namespace OblaLio.Serialization
{
    internal class EndDirectedJogLeaderPointDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        private EndDirectedJogLeaderPointDef realObject;
        #endregion Fields

        #region IDeserializationProxy Members

        /// <summary>
        /// Deliberately reads no entries; the class has no fields to fill.
        /// </summary>
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((EndDirectedJogLeaderPointDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Lazy creation means repeated calls yield the same instance rather than a new point each
        /// time.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject == null)
            { realObject = new EndDirectedJogLeaderPointDef(this); }
            return realObject;
        }
        #endregion
    }
}
