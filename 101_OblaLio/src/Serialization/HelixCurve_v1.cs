/*
 * Reads saved helix data into internal fields and produces a HelixCurve from them, in the same
 * pattern as EquationCurve_v1. Deserialize fills the fields by key. GetRealObject creates the
 * curve once through its proxy constructor and keeps it. SetObjectData hands this object to the
 * curve's SetObjectData. The fields hold points for origin, axis end and start, scalar radius,
 * pitch and taper angle, handedness, and the start and end parameters.
 */
using System.Runtime.Serialization;

using System.Xml.Serialization;
using OblaLio.Geometry;


namespace OblaLio.Serialization
{
    internal class HelixCurve_v1 : global::OblaLio.Serialization.DeserializationProxy, global::OblaLio.Serialization.IDeserializationProxy, global::OblaLio.Xml.Serialization.IHasXmlUnknownData, global::OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Created on the first GetRealObject call; later calls return the same instance.
        /// </summary>
        private global::OblaLio.Modeler.HelixCurve realObject;

        internal Point3D origin;
        internal Point3D axisEnd;
        internal Point3D start;
        internal double radius;
        internal double pitch;
        internal double taperAngle;
        internal bool rightHanded;
        internal double startParam;
        internal double endParam;

        /// <summary>
        /// Fills each field from the saved key of the same name.
        /// </summary>
        public void Deserialize(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::OblaLio.Serialization.DeserializationProxy.GetValue<global::OblaLio.Geometry.Point3D>(info, "origin", out this.origin);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<global::OblaLio.Geometry.Point3D>(info, "axisEnd", out this.axisEnd);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<global::OblaLio.Geometry.Point3D>(info, "start", out this.start);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<double>(info, "radius", out this.radius);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<double>(info, "pitch", out this.pitch);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<double>(info, "taperAngle", out this.taperAngle);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<bool>(info, "rightHanded", out this.rightHanded);
            this.startParam = -1;
            this.endParam = -1;
            global::OblaLio.Serialization.DeserializationProxy.GetValue<double>(info, "startParam", out this.startParam);
            global::OblaLio.Serialization.DeserializationProxy.GetValue<double>(info, "endParam", out this.endParam);
        }

        /// <summary>
        /// obj must be a HelixCurve, or the cast throws.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((global::OblaLio.Modeler.HelixCurve)(obj)).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new global::OblaLio.Modeler.HelixCurve(this);
            return this.realObject;
        }
    }

}
