/*
 * Proxy for a weld body aspect that stores no fields. It creates and caches one WeldBodyAspectDef,
 * and SetObjectData lets that aspect copy from this proxy.
 */
using System.Runtime.Serialization;
using System.Security.Permissions;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.Serialization
{
    sealed class WeldBodyAspectDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Created on the first GetRealObject call and returned on every later call.
        /// </summary>
        WeldBodyAspectDef def;

        /// <summary>
        /// Nothing is read, because this layout has no fields.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((WeldBodyAspectDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (def == null)
            {
                def = new WeldBodyAspectDef(this);
            }
            return def;
        }
    }
}
