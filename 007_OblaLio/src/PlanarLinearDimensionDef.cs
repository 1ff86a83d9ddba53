/*
 * Abstract base for linear dimension definitions that lie in a plane. It narrows the evaluation
 * result to IPlanarLinearDimension and takes part in serialization through a deserialization
 * proxy.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio
{
    [Serializable]
    public abstract class PlanarLinearDimensionDef : LinearDimensionDef, IPlanarLinearDimensionDef
    {
        public PlanarLinearDimensionDef(IDefinition parent) : base(parent) { }
        protected PlanarLinearDimensionDef(PlanarLinearDimensionDef other) : base(other) { }
        public new IPlanarLinearDimension GetEvaluation(IEvalContext context)
        {
            // The cast assumes the base evaluation returns an IPlanarLinearDimension; any other
            // type makes the cast throw.
            return (IPlanarLinearDimension)base.GetEvaluation(context);
        }

        protected internal PlanarLinearDimensionDef(IDeserializationProxy proxy) : base(proxy) { }
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Records PlanarLinearDimensionDef_v1 as the type to build when this data is
            // deserialized.
            DeserializationProxy.SetType(info, typeof(PlanarLinearDimensionDef_v1));
        }

        internal void SetObjectData(PlanarLinearDimensionDef_v1 data)
        {

        }
    }
}
