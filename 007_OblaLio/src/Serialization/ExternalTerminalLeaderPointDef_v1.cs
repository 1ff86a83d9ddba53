/*
 * Deserialization proxy for an ExternalTerminalLeaderPointDef: Deserialize reads a derived point
 * geometry reference along with a nullable saved location and direction, SetObjectData hands the
 * proxy to an existing target, and GetRealObject constructs the target once and caches it.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;
using System;
using System.Runtime.Serialization;
using OblaLio.Annotations;

namespace OblaLio.Serialization
{ 
    internal class ExternalTerminalLeaderPointDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        private ExternalTerminalLeaderPointDef realObject = null;

        internal IDerivedPointGeometry pointReference;
        /// <summary>
        /// Both saved values are nullable, so either one can be null after Deserialize.
        /// </summary>
        internal Point3D? savedLocation;
        internal Direction? savedDirection;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<IDerivedPointGeometry>(info, "pointReference", out pointReference);
            // The direction is read before the location, the reverse of the field order.
            GetValue<Direction?>(info, "savedDirection", out savedDirection);
            GetValue<Point3D?>(info, "savedLocation", out savedLocation);
      }
        public override void SetObjectData(Object obj) { ((ExternalTerminalLeaderPointDef)obj).SetObjectData(this); }

        public override object GetRealObject()
        {
            if (realObject == null)
                realObject = new ExternalTerminalLeaderPointDef(this);
            return realObject;
        }
    }
}
