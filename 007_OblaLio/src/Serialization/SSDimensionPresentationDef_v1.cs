/*
 * Stands in for a saved SSDimensionPresentationDef that carries no values here. GetRealObject
 * builds one instance from this proxy and caches it, and SetObjectData passes the proxy to an
 * existing one.
 */
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    internal class SSDimensionPresentationDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private SSDimensionPresentationDef def;

        #region IDeserializationProxy Members

        /// <summary>
        /// Reads no entries, since this class has only its cache field.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((SSDimensionPresentationDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Built on the first call only; later calls return the same instance.
            if (def == null)
                def = new SSDimensionPresentationDef(this);
            return def;
        }
        #endregion
    }
}
