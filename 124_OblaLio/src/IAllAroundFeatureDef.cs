/*
 * Definition of an all-around feature holding nominal-edge monikers; GetEvaluation hides the base
 * method to return IAllAroundFeature for a context.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public interface IAllAroundFeatureDef : IFeatureDef
    {
        /// <summary>
        /// Nominal edges
        /// </summary>
        IEnumerable<IMoniker<INominalEdge>> NominalEdgesMonikers { get; }

        /// <inheritdoc />
        new IAllAroundFeature GetEvaluation(IEvalContext context);
    }
}
