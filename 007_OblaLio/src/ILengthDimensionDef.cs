/*
 * Defines a length dimension by one derived geometry item and an optional alignment; GetEvaluation
 * turns it into an ILengthDimension for a given evaluation context.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using System;

    public interface ILengthDimensionDef : IPlanarLinearDimensionDef, ILinearDimensionDef, IDimensionDef, IDefinition, ICloneable, IVersionedDefinition
    {
        ILengthDimension GetEvaluation(IEvalContext context);

        IDerivedGeometry ItemOne { get; set; }
        AlignmentDirection? AlignmentDirection { get; set; }
    }
}
