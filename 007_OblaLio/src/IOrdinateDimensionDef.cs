/*
 * Defines an ordinate dimension; GetEvaluation returns its IOrdinateDimension for a given
 * evaluation context.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using System;

    public interface IOrdinateDimensionDef : IPlanarLinearDimensionDef, ILinearDimensionDef, IDimensionDef, IDefinition, ICloneable, IVersionedDefinition
    {
        IOrdinateDimension GetEvaluation(IEvalContext context);


    }
}
