using System.Collections.Generic;

namespace OblaLio.Inference
{
    /// <summary>
    /// Interface to indicate that the Inferenced query needs to operate with multiple Power Selection tags in one pass
    /// </summary>
    public interface ISearchCriteriaGroup
    {
        /// <summary>
        /// Returns whole relations instead of single design objects.
        /// </summary>
        ICollection<IInferredRelation> ExecuteFindGroup(IRelationSyncEvents relationSyncEvents);
    }
}
