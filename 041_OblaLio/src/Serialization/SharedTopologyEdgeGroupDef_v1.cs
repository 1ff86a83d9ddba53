/*
 * Holds the serialized edges, beams, per-edge imprint flags and tolerance of a shared topology
 * edge group. The definition reads them when GetRealObject creates it from this proxy or when
 * SetObjectData hands the proxy to an existing one.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Runtime.Serialization;
using System.Web.UI;

namespace OblaLio.Serialization
{
    [Serializable]
    class SharedTopologyEdgeGroupDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        SharedTopologyEdgeGroupDef def;

        internal OblaLio.IMoniker<OblaLio.INominalEdge>[] edges;
        internal OblaLio.IMoniker<OblaLio.IBeam>[] beams;
        internal bool[] imprintedEdgeInfo;
        internal double tolerance;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "edges", out edges);
            GetValue(info, "beams", out beams);
            // Entries are read by name, so the keys must match the ones used when the group was
            // saved.
            GetValue(info, "imprintedEdgeInfo", out imprintedEdgeInfo);
            GetValue(info, "tolerance", out tolerance);
        }

        public void SetObjectData(object obj)
        {
            ((SharedTopologyEdgeGroupDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Built lazily, so repeated calls share one instance.
            if (def == null)
            {
                def = new SharedTopologyEdgeGroupDef(this as IDeserializationProxy);
            }
            return def;
        }
    }
}
