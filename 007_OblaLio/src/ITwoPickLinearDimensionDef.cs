/*
 * Defines a two-pick linear dimension from two derived geometry items, two boolean flags and an
 * alignment direction, and produces an ITwoPickLinearDimension through GetEvaluation.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using System;

    public interface ITwoPickLinearDimensionDef : IPlanarLinearDimensionDef, ILinearDimensionDef, IDimensionDef, IDefinition, ICloneable, IVersionedDefinition
    {
        ITwoPickLinearDimension GetEvaluation(IEvalContext context);

        IDerivedGeometry ItemOne { get; set; }
        IDerivedGeometry ItemTwo { get; set; }
        bool BitOne { get; set; }
        bool BitTwo { get; set; }
        AlignmentDirection AlignmentDirection { get; set; }
        bool HasValidAlignmentDirection { get; }
    }
}
