/*
 * Deserialization proxy for the shared dimension fields: Deserialize reads the text position,
 * position instruction, tolerance, representation moniker, a moniker to a sketch dimension proxy,
 * and the label and expression strings, and SetObjectData passes the whole proxy to a
 * DimensionDef. GetRealObject always throws, so these fields reach a DimensionDef only through
 * SetObjectData.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
    internal class DimensionDef_v2 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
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
        internal IMoniker<Sketch.ISketchDimensionProxy> superSketchDimensionProxy;
        /// <summary>
        /// label and expression are plain strings taken as read; Deserialize neither checks nor
        /// parses their contents.
        /// </summary>
        internal string label;
        internal string expression;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<Point3D?>(info, "textPosition", out textPosition);
            GetValue<IDimensionPosition>(info, "positionInstruction", out positionInstruction);
            GetValue<DimensionTolerance>(info, "tolerance", out tolerance);
            GetValue<IMoniker<IDimensionRepresentation>>(info, "dimensionRepresentationMoniker", out dimensionRepresentationMoniker);
            GetValue<IMoniker<Sketch.ISketchDimensionProxy>>(info, "superSketchDimensionProxy", out superSketchDimensionProxy);
            GetValue<string>(info, "label", out label);
            GetValue<string>(info, "expression", out expression);
        }
        public override void SetObjectData(Object obj) { ((DimensionDef)obj).SetObjectData(this); }

        /// <summary>
        /// Throws instead of building an object, so this proxy cannot stand in for its target on
        /// its own.
        /// </summary>
        public override object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }
}
