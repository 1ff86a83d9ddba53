/*
 * Reads a part's stored fields for PartDef. PartDef_v1 reads nothing: its Deserialize only builds
 * a PartDef_v2 from itself, and its other two calls are forwarded to that proxy. PartDef_v2 reads
 * eight fields under keys taken from nameof. It creates the PartDef once, caches it, and returns
 * that instance on every later GetRealObject call. SetObjectData casts its argument to PartDef and
 * lets the part copy this proxy's state.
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
    sealed class PartDef_v2 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        PartDef def;

        internal PatternBase patternBase;
        internal IMoniker<IDefaultEdgeTreatment> defaultEdgeTreatment;
        internal ObjectId materialId;
        internal ExtensibleEnum<PartType> type;
        internal ExtensibleEnum<ShareTopologyType> shareTopologyOption;
        internal AssemblyConfigurations configurations;

        /// <summary>
        /// Marked obsolete as of Release13Dev, but still read in Deserialize. Both flags start at
        /// false.
        /// </summary>
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release13Dev)]
        internal bool shareTopology = default;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release13Dev)]
        internal bool mergeTopology = default;

        public PartDef_v2()
        {
        }

        /// <summary>
        /// The v1 layout stores nothing, so every field keeps its default value; only the edge
        /// treatment is set to null explicitly.
        /// </summary>
        public PartDef_v2(PartDef_v1 old)
        {
            defaultEdgeTreatment = null;
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, nameof(patternBase), out patternBase);
            GetValue(info, nameof(defaultEdgeTreatment), out defaultEdgeTreatment);
            GetValue(info, nameof(materialId), out materialId);
            GetValue(info, nameof(type), out type);
            // The two obsolete flags are read next to shareTopologyOption. Their keys come from
            // the field names, so those names must not change.
            GetValue(info, nameof(shareTopology), out shareTopology);
            GetValue(info, nameof(mergeTopology), out mergeTopology);
            GetValue(info, nameof(shareTopologyOption), out shareTopologyOption);
            GetValue(info, nameof(configurations), out configurations);
        }

        public void SetObjectData(object obj)
        {
            ((PartDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (def == null)
            {
                def = new PartDef(this);
            }
            return def;
        }
    }

    sealed class PartDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        PartDef_v2 newVersion;

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // Nothing is read. The v2 proxy must exist before SetObjectData or GetRealObject is
            // called, because both dereference it.
            newVersion = new PartDef_v2(this);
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
