/*
 * Merges several inner replay results into one result. The inner results are stored as given and
 * enumerated again on every query. Each Get method adds the items the inner results report to a
 * HashSet, so an item reported by two inner results appears only once. Exception and StatusEvents
 * are set by the caller and drive Success and ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Scripting_Legacy;
using OblaLio.Commands.Scripting;
using StatusMessageType = OblaLio.StatusMessageType;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    public class ReplayOuterResults : IReplayResult_Legacy, IReplayEvalResults
    {
        private readonly IEnumerable<IReplayResult_Legacy> _results;

        public ReplayOuterResults(IEnumerable<IReplayResult_Legacy> results)
        {
            _results = results;
        }

        public Exception Exception { get; set; }

        public IList<IStatusLog> StatusEvents { get; set; }

        /// <summary>
        /// Success looks only at Exception, so Error entries in StatusEvents do not make it false.
        /// </summary>
        public bool Success => Exception == null;
        /// <summary>
        /// The exception message comes first. Otherwise the first Error status with a non-empty
        /// message is used, and a null list or no such entry gives an empty string.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                if (Exception != null)
                    return Exception.Message;
                if (StatusEvents == null)
                    return string.Empty;
                var firstError = StatusEvents.FirstOrDefault(e => !string.IsNullOrEmpty(e.Message) && 
                                                                  e.Type == OblaLio.StatusMessageType.Error);
                return firstError == null ? string.Empty : firstError.Message;
            }
        }

        public ICollection<T> GetCreated<T>()
        {
            var created = new HashSet<T>();
            foreach(var result in _results)
            {
                foreach (var e in result.GetCreated<T>())
                    created.Add(e);
            }
            return created;
        }

        public ICollection<T> GetModified<T>()
        {
            var created = new HashSet<T>();
            foreach (var result in _results)
            {
                foreach (var e in result.GetModified<T>())
                    created.Add(e);
            }
            return created;
        }

        public ICollection<T> GetDeleted<T>()
        {
            var created = new HashSet<T>();
            foreach (var result in _results)
            {
                foreach (var e in result.GetDeleted<T>())
                    created.Add(e);
            }
            return created;
        }

        public ICollection<IEvaluation> GetCreated()
        {
            var created = new HashSet<IEvaluation>();
            foreach (var result in _results)
            {
                // Inner results that don't implement IReplayEvalResults add no evaluations and are
                // skipped instead of causing a failure.
                var currResult = result as IReplayEvalResults;
                if (currResult == null)
                    continue;
                foreach (var e in currResult.GetCreated())
                    created.Add(e);
            }
            return created;
        }
    }
}
