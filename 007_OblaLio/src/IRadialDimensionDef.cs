/*
 * Defines a radial dimension; GetEvaluation returns the IRadialDimension for a given evaluation
 * context.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using System;

    public interface IRadialDimensionDef : IDiaRadDimensionDef, IDimensionDef, IDefinition, ICloneable, IVersionedDefinition
    {
        IRadialDimension GetEvaluation(IEvalContext context);
    }
}
