/*
 * Restores a workpiece body aspect definition. Deserialize reads the workpiece type, frame,
 * cushion and the monikers of contributing bodies and faces. The definition then takes them from
 * this proxy, either as a new object built by GetRealObject or through SetObjectData on an
 * existing one.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Runtime.Serialization;
using System.Web.UI;

namespace OblaLio.Serialization
{
    [Serializable]
    class WorkpieceBodyAspectDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        WorkpieceBodyAspectDef def;

        internal OblaLio.ExtensibleEnum<OblaLio.WorkpieceType> workpieceType;
        internal OblaLio.Geometry.IFrame frame;
        internal OblaLio.IWorkpieceCushion cushion;
        internal OblaLio.IMoniker<OblaLio.INominalBody>[] contributingBodies;
        internal OblaLio.IMoniker<OblaLio.INominalFace>[] contributingFaces;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "workpieceType", out workpieceType);
            GetValue(info, "frame", out frame);
            GetValue(info, "cushion", out cushion);
            GetValue(info, "contributingBodies", out contributingBodies);
            GetValue(info, "contributingFaces", out contributingFaces);
        }

        public void SetObjectData(object obj)
        {
            ((WorkpieceBodyAspectDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Only the first call constructs the definition; every later call returns that same
            // object.
            if (def == null)
            {
                def = new WorkpieceBodyAspectDef(this as IDeserializationProxy);
            }
            return def;
        }
    }
}
