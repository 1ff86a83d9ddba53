/*
 * Defines a planar linear dimension and is the base definition of the length, ordinate and
 * two-pick definitions here.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using System;

    public interface IPlanarLinearDimensionDef : ILinearDimensionDef, IDimensionDef, IDefinition, ICloneable, IVersionedDefinition
    {
        IPlanarLinearDimension GetEvaluation(IEvalContext context);
    }
}
