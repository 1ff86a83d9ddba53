/*
 * Adapts a caller-supplied delegate into an ISearchCriteria. ExecuteFind passes the sync events
 * straight to that delegate and returns its collection as is.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Inference
{
    public class CustomSearchCriteria<T> : ISearchCriteria<T> where T : IEvaluation
    {
        private Func<IRelationSyncEvents, ICollection<T>> _executeFind;

        public CustomSearchCriteria(Func<IRelationSyncEvents, ICollection<T>> executeFind)
        {
            _executeFind = executeFind;
        }

        public ICollection<T> ExecuteFind(IRelationSyncEvents relationSyncEvents)
        {
            return _executeFind.Invoke(relationSyncEvents);
        }
    }
}
