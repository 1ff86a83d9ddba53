using System.Collections.Generic;

namespace OblaLio.Inference
{
    /// <summary>
    /// Interface to indicate what is needed to perform a single design object query
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ISearchCriteria<T> where T : IEvaluation
    {
        /// <summary>
        /// Must return a collection, possibly empty; several implementations return partial results
        /// on abort.
        /// </summary>
        ICollection<T> ExecuteFind(IRelationSyncEvents relationSyncEvents);
    }
}
