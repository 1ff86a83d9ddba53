/*
 * Defines an offset ordinate dimension from one derived geometry item and a read-only moniker of
 * its base ordinate dimension, with GetEvaluation producing an IOffsetOrdinateDimension for a
 * context.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using System;

    public interface IOffsetOrdinateDimensionDef : IOrdinateDimensionDef, IPlanarLinearDimensionDef, ILinearDimensionDef, IDimensionDef, IDefinition, ICloneable, IVersionedDefinition, IDefinitionWithTrackedReferences
    {
        IOffsetOrdinateDimension GetEvaluation(IEvalContext context);


        //
        // Properties
        //
        IDerivedGeometry ItemA { get; set; }
        IMoniker<IBaseOrdinateDimension> BaseDimensionMoniker { get; }
    }

}
