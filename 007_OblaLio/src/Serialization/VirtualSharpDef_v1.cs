/*
 * Reads the two derived geometry items of a virtual sharp from a SerializationInfo. GetRealObject
 * builds one VirtualSharpDef from the proxy and caches it, and SetObjectData passes the proxy to
 * an existing VirtualSharpDef.
 */
using System.Runtime.Serialization;

using OblaLio.Annotations;

namespace OblaLio.Serialization
{
    internal class VirtualSharpDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        private VirtualSharpDef realObject;
        /// <summary>
        /// itemA and itemB are read under keys matching their names.
        /// </summary>
        internal IDerivedGeometry itemA;
        internal IDerivedGeometry itemB;
        #endregion Fields

        #region IDeserializationProxy Members

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue<IDerivedGeometry>(info, "itemA", out this.itemA);
            DeserializationProxy.GetValue<IDerivedGeometry>(info, "itemB", out this.itemB);
        }

        public void SetObjectData(object obj)
        {
            ((VirtualSharpDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Built on the first call; the same object comes back on each later call.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject == null)
                realObject = new VirtualSharpDef(this);
            return realObject;
        }
        #endregion
    }
}
