using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// The defined of a datum target set feature.
    /// </summary>
    /// <remarks>
    /// Datum Target Set Features can be created with the <see cref="OblaLio.Api.V19.Commands.DatumFeature.CreateTargetSetFeature"/> API.
    /// </remarks>
    public interface IDatumTargetSetFeatureDef : IFeatureDef, IVersionedDefinition, IDefinition, ICloneable, IHasLayerDef, IHasVisibilityDef
    {
        /// <summary>
        /// Gets an evaluation of an Datum Target Set Feature from this definition.
        /// </summary>
        /// <param name="context">The context with a document to create the evaluation in.</param>
        /// <returns>An IDatumTargetSetFeature</returns>
        new IDatumTargetSetFeature GetEvaluation(IEvalContext context);

        /// <summary>
        /// Gets the datum targets monikers that are in a DatumTargetSetFeature definition.
        /// </summary>
        /// <value>
        /// Gets the datum targets monikers.
        /// </value>
        IEnumerable<IMoniker<IDatumTarget>> DatumTargetsMonikers { get; }
    }
}
