/*
 * Reads a design's stored fields through a chain of version proxies, from oldest to newest.
 * DesignDef_v1 reads nextId and builds a DesignDef_v2 from itself, and that proxy builds a
 * DesignDef_v3 in turn. The older proxies pass SetObjectData and GetRealObject on to the newer
 * one. Only DesignDef_v3 touches the DesignDef: it creates one on the first request, caches it,
 * and has it copy the proxy's state through SetObjectData. For DesignDef_v1, and for a
 * DesignDef_v2 read from storage, Deserialize must run before the other two calls, because that is
 * where newVersion gets set.
 */
#pragma warning disable 618
using System.Runtime.Serialization;
using System.Security.Permissions;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.Serialization
{
    sealed class DesignDef_v3 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Created on the first GetRealObject call and returned on every later call, so every proxy
        /// in the chain yields this one instance.
        /// </summary>
        DesignDef def;

        internal int nextId;

        public DesignDef_v3()
        {
        }

        /// <summary>
        /// When upgrading, only nextId is carried over; the older proxy's defaultEdgeTreatment has
        /// no counterpart in this class.
        /// </summary>
        public DesignDef_v3(DesignDef_v2 old)
        {
            this.nextId = old.nextId;
        }

        /// <summary>
        /// The key is taken from nameof, so renaming the field changes the key that is looked up in
        /// the stored data.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, nameof(nextId), out nextId);
        }

        public void SetObjectData(object obj)
        {
            ((DesignDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (def == null)
            {
                def = new DesignDef(this);
            }
            return def;
        }
    }

    sealed class DesignDef_v2 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// The proxy that every call is forwarded to. It is set either by the constructor that
        /// takes DesignDef_v1 or by Deserialize.
        /// </summary>
        DesignDef_v3 newVersion;

        internal int nextId;
        internal IMoniker<IDefaultEdgeTreatment> defaultEdgeTreatment;

        public DesignDef_v2()
        {
        }

        /// <summary>
        /// The edge treatment does not exist in the v1 layout, so it starts as null. The v3 proxy
        /// is built here so forwarding works without calling Deserialize.
        /// </summary>
        public DesignDef_v2(DesignDef_v1 old)
        {
            this.nextId = old.nextId;
            this.defaultEdgeTreatment = null;
            this.newVersion = new DesignDef_v3(this);
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, nameof(nextId), out nextId);
            GetValue(info, nameof(defaultEdgeTreatment), out defaultEdgeTreatment);
            // Built after both reads, so that the v3 constructor copies the nextId that was just
            // loaded.
            this.newVersion = new DesignDef_v3(this);
        }

        public void SetObjectData(object obj)
        {
            this.newVersion.SetObjectData(obj);
        }

        public object GetRealObject()
        {
            return newVersion.GetRealObject();
        }
    }

    sealed class DesignDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        DesignDef_v2 newVersion;

        internal int nextId;

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, nameof(nextId), out nextId);
            // Must come after the read, because the DesignDef_v2 constructor copies nextId from
            // this object immediately.
            this.newVersion = new DesignDef_v2(this);
        }

        public void SetObjectData(object obj)
        {
            this.newVersion.SetObjectData(obj);
        }

        public object GetRealObject()
        {
            return newVersion.GetRealObject();
        }
    }
}
#pragma warning restore 618
