/*
 * Holds an offset ordinate dimension's derived geometry item and a moniker for its base ordinate
 * dimension while they are read back. GetRealObject turns them into one cached
 * OffsetOrdinateDimensionDef; SetObjectData passes them to an existing one instead.
 */
using System.Runtime.Serialization;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
    internal class OffsetOrdinateDimensionDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        private OffsetOrdinateDimensionDef realObject;
        internal IDerivedGeometry itemA;
        /// <summary>
        /// Keeps a moniker reference to the base dimension rather than the dimension itself.
        /// </summary>
        internal IMoniker<IBaseOrdinateDimension> baseDimensionMoniker;
        #endregion Fields

        #region IDeserializationProxy Members
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue<IDerivedGeometry>(info, "itemA", out this.itemA);
            DeserializationProxy.GetValue<IMoniker<IBaseOrdinateDimension>>(info, "baseDimensionMoniker", out this.baseDimensionMoniker);
        }

        public void SetObjectData(object obj)
        {
            ((OffsetOrdinateDimensionDef)obj).SetObjectData(this);
        }
        /// <summary>
        /// Returns the same OffsetOrdinateDimensionDef on each call after the first.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject == null)
                realObject = new OffsetOrdinateDimensionDef(this);
            return realObject;
        }
        #endregion
    }
}
