/*
 * Restores a shared beam-vertex connection definition from serialized data. Deserialize copies the
 * named entries into fields. GetRealObject builds the definition once from this proxy, and
 * SetObjectData passes the proxy to an existing definition so it can read those fields.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Runtime.Serialization;
using System.Web.UI;

namespace OblaLio.Serialization
{
    [Serializable]
    class SharedBeamVertexConnectionDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        SharedBeamVertexConnectionDef def;

        internal OblaLio.IMoniker<OblaLio.IBeamPoint>[] beamPoints;
        internal OblaLio.IMoniker<OblaLio.IEdgePoint>[] edgePoints;
        internal OblaLio.IMoniker<OblaLio.INominalFace>[] faces;
        internal double tolerance;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "beamPoints", out beamPoints);
            GetValue(info, "edgePoints", out edgePoints);
            GetValue(info, "faces", out faces);
            GetValue(info, "tolerance", out tolerance);
        }

        public void SetObjectData(object obj)
        {
            ((SharedBeamVertexConnectionDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // The definition is built on the first call only, and later calls return the same
            // instance.
            if (def == null)
            {
                def = new SharedBeamVertexConnectionDef(this as IDeserializationProxy);
            }
            return def;
        }
    }
}
