/*
 * Defines a linear dimension whose GetEvaluation yields an ILinearDimension for a given evaluation
 * context.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using System;

    public interface ILinearDimensionDef : IDimensionDef, IDefinition, ICloneable, IVersionedDefinition
    {
        ILinearDimension GetEvaluation(IEvalContext context);
    }
}
