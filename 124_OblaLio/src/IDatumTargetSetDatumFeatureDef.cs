using System;

namespace OblaLio
{
    /// <summary>
    /// The define of a datum target set datum feature.
    /// </summary>
    /// <remarks>
    /// Datum Target Set Datum Features can be created with the <see cref="OblaLio.Api.V19.Commands.DatumFeature.CreateTargetSetDatumFeature"/> API.
    /// </remarks>
    public interface IDatumTargetSetDatumFeatureDef : IDatumFeatureDef, IVersionedDefinition, IDefinition, ICloneable, IHasLayerDef, IHasVisibilityDef
    {
        /// <summary>
        /// Gets an evaluation of an Datum Target Set Datum Feature from this definition.
        /// </summary>
        /// <param name="context">The context with a document to create the evaluation in.</param>
        /// <returns>An IDatumTargetSetDatumFeature</returns>
        new IDatumTargetSetDatumFeature GetEvaluation(IEvalContext context);
    }
}
