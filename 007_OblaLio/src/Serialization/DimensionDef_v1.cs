/*
 * Deserialization proxy holding the fields shared by dimension definitions: Deserialize reads the
 * text position, position instruction, tolerance and representation moniker, and SetObjectData
 * passes the whole proxy to a DimensionDef. GetRealObject always throws, so this data reaches a
 * DimensionDef only through SetObjectData.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
    internal class DimensionDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        internal enum DimensionType
        {
            Length, Linear, Radial, Diameter, Angular
        }

        [XmlImmutableNotExtensibleEnumeration]
        internal DimensionType type;
        private Point3D? textPosition;
        private IDimensionPosition positionInstruction;
        internal DimensionTolerance tolerance;
        internal IMoniker<IDimensionRepresentation> dimensionRepresentationMoniker;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<Point3D?>(info, "textPosition", out textPosition);
            GetValue<IDimensionPosition>(info, "positionInstruction", out positionInstruction);
            GetValue<DimensionTolerance>(info, "tolerance", out tolerance);
            GetValue<IMoniker<IDimensionRepresentation>>(info, "dimensionRepresentationMoniker", out dimensionRepresentationMoniker);
        }
        public override void SetObjectData(Object obj) { ((DimensionDef)obj).SetObjectData(this); }

        /// <summary>
        /// Always throws the exception from Error.AbstractMemberException, so a proxy of this type
        /// cannot produce its own target object.
        /// </summary>
        public override object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }
}
