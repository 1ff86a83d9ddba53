/*
 * Reads a distance and an offset direction for a directed jog leader point. GetRealObject never
 * returns here, so the values only reach a DirectedJogLeaderPointDef through SetObjectData.
 */
using OblaLio.Geometry;
using OblaLio.Annotations;


namespace OblaLio.Serialization
{
    internal class DirectedJogLeaderPointDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        internal double distance;
        internal Direction offsetDirection;
        #endregion Fields

        #region IDeserializationProxy Members

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "distance", out this.distance);
            // The generic argument is inferred from the out field, Direction here and double for
            // distance.
            DeserializationProxy.GetValue(info, "offsetDirection", out this.offsetDirection);
        }

        public void SetObjectData(object obj)
        {
            ((DirectedJogLeaderPointDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Always throws the exception built by Error.AbstractMemberException, so callers must not
        /// use this proxy as a source for a new object.
        /// </summary>
        public object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
        #endregion
    }
}
