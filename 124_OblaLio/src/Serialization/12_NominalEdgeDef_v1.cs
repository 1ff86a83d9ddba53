/*
 * Reads a nominal edge's stored state. NominalEdgeDef_v1 stores nothing: Deserialize builds a
 * NominalEdgeDef_v2 from it, and the other two calls are forwarded to that proxy.
 * NominalEdgeDef_v2 reads isReversed, or sets it to false when upgrading. It creates the
 * NominalEdgeDef once and caches it.
 */
#pragma warning disable 618
using System.Runtime.Serialization;
using System.Security.Permissions;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    sealed class NominalEdgeDef_v2 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Cached, so repeated GetRealObject calls return one edge.
        /// </summary>
        NominalEdgeDef def;
        internal bool isReversed;

        public NominalEdgeDef_v2()
        {
        }

        /// <summary>
        /// Edges from the v1 layout always come out not reversed.
        /// </summary>
        public NominalEdgeDef_v2(NominalEdgeDef_v1 old)
        {
            this.isReversed = false;
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, nameof(isReversed), out isReversed);
        }

        public void SetObjectData(object obj)
        {
            ((NominalEdgeDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (def == null)
            {
                def = new NominalEdgeDef(this);
            }
            return def;
        }
    }
    sealed class NominalEdgeDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        NominalEdgeDef_v2 newVersion;
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // Must run before SetObjectData or GetRealObject, because both use newVersion.
            this.newVersion = new NominalEdgeDef_v2(this);
        }

        public void SetObjectData(object obj)
        {
            this.newVersion.SetObjectData(obj);
        }

        public object GetRealObject()
        {
            return this.newVersion.GetRealObject();
        }
    }
}
#pragma warning restore 618
