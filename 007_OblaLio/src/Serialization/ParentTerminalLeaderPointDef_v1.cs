/*
 * Deserialization proxy for a ParentTerminalLeaderPointDef: Deserialize reads a connect point tag
 * plus the nullable last inner point, last outer point and last direction. SetObjectData passes
 * the proxy to an existing target, and GetRealObject builds one on its first call and caches it.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;
using System;
using System.Runtime.Serialization;
using OblaLio.Annotations;

namespace OblaLio.Serialization
{ 
    internal class ParentTerminalLeaderPointDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        private ParentTerminalLeaderPointDef realObject = null;

        internal IAnnotationConnectPointTag connectTag;
        /// <summary>
        /// The three last-known values are nullable, so any of them can be null after Deserialize
        /// even when connectTag is set.
        /// </summary>
        internal Point3D? lastInnerPoint;
        internal Point3D? lastOuterPoint;
        internal Direction? lastDirection;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<IAnnotationConnectPointTag>(info, "connectTag", out connectTag);
            GetValue<Point3D?>(info, "lastInnerPoint", out lastInnerPoint);
            GetValue<Point3D?>(info, "lastOuterPoint", out lastOuterPoint);
            GetValue<Direction?>(info, "lastDirection", out lastDirection);
        }
        public override void SetObjectData(Object obj) { ((ParentTerminalLeaderPointDef)obj).SetObjectData(this); }

        public override object GetRealObject()
        {
            if (realObject == null)
                realObject = new ParentTerminalLeaderPointDef(this);
            return realObject;
        }
    }
}
