/*
 * Stands in for a saved ordinate dimension that carries no values. It only reaches an
 * OrdinateDimensionDef through SetObjectData, since GetRealObject refuses to build one.
 */
using System.Runtime.Serialization;
using OblaLio;

namespace OblaLio.Serialization
{
    internal class OrdinateDimensionDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region IDeserializationProxy Members

        /// <summary>
        /// Reads nothing, as the class declares no fields.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((OrdinateDimensionDef) obj).SetObjectData(this);
        }

        /// <summary>
        /// Always throws the exception built by Error.AbstractMemberException.
        /// </summary>
        public object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
        #endregion
    }
}
