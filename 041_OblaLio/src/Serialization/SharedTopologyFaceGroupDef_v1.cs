/*
 * Carries the faces and tolerance of a shared topology face group from serialized data to its
 * definition. The definition reads the internal fields either when GetRealObject constructs it or
 * when SetObjectData hands this proxy over.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Runtime.Serialization;
using System.Web.UI;

namespace OblaLio.Serialization
{
    [Serializable]
    class SharedTopologyFaceGroupDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        SharedTopologyFaceGroupDef def;

        internal OblaLio.IMoniker<OblaLio.INominalFace>[] faces;
        internal double tolerance;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "faces", out faces);
            GetValue(info, "tolerance", out tolerance);
        }

        /// <summary>
        /// The cast throws if obj is not a face group definition.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((SharedTopologyFaceGroupDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (def == null)
            {
                def = new SharedTopologyFaceGroupDef(this as IDeserializationProxy);
            }
            return def;
        }
    }
}
