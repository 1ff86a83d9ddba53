using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// An evaluation of a Datum Target Set Feature.
    /// </summary>
    /// <remarks>
    /// An IDatumTargetSetFeature cannot be constructed directly and must be created by from an IDatumTargetSetFeatureDef.
    /// 
    /// Datum Target Set Features represent datum targets having common protocols. Such protocols can have multiple datum targets.
    /// </remarks>
    public interface IDatumTargetSetFeature : IFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IFeature>, IHasName, IHasLayer, IHasVisibility
    {
        /// <summary>
        /// The definition on which this evaluation is based.
        /// </summary>
        new IDatumTargetSetFeatureDef Definition { get; }

        /// <summary>
        /// Gets the datum targets that are in the datum target set.
        /// </summary>
        /// <value>
        /// Gets the datum targets.
        /// </value>
        IEnumerable<IDatumTarget> DatumTargets { get; }

        /// <summary>
        /// Gets the datum axis targets sets if it exists
        /// </summary>
        /// <param name="datumAxisTargetsSets"> List with two sets of datum targets </param>
        /// <returns>
        /// true if datum axis target sets exist, false otherwise
        /// </returns>
        bool TryGetDatumAxisTargetsSets(out List<IDatumTarget>[] datumAxisTargetsSets);
    }
}
