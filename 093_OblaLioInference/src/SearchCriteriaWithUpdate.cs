/*
 * Same body-by-body query as SearchCriteria, but each run first calls the SearchInfoWithUpdate's
 * Update. A false first item ends the run with an empty result. Otherwise the second item is
 * passed, with the current body, to every comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Inference
{
	public class SearchCriteriaWithUpdate<T, TSearch> : ISearchCriteria<T> where T : IEvaluation
	{
		protected readonly Func<INominalBody, ICollection<T>> _getBodyEvals;

		protected readonly Func<INominalBody, T, TSearch, bool> CompareMethod;

		protected readonly SearchInfoWithUpdate<TSearch> _searchInfo;

		protected readonly bool _selectSeed;

		public SearchCriteriaWithUpdate(SearchInfoWithUpdate<TSearch> searchInfo, Func<INominalBody, ICollection<T>> getTEvals,
			Func<INominalBody, T, TSearch, bool> compareMethod, bool selectSeed = false)
		{
			_getBodyEvals = getTEvals;
			CompareMethod = compareMethod;
			_searchInfo = searchInfo;
			_selectSeed = selectSeed;
		}

		public virtual ICollection<T> ExecuteFind(IRelationSyncEvents relationSyncEvents = null)
		{
			ICollection<T> collection = new List<T>();
			// Update runs exactly once per ExecuteFind, before any body is read, so all
			// comparisons in a run share one search value.
			Tuple<bool, TSearch> tuple = _searchInfo.Update();
			if (!tuple.Item1)
			{
				return collection;
			}
			foreach (INominalBody nominalBody in _searchInfo.GetSearchBodies())
			{
				if (!nominalBody.IsDeleted)
				{
					// An abort returns the partial results rather than throwing.
					if (relationSyncEvents != null && relationSyncEvents.IsAborted)
					{
						return collection;
					}
					foreach (T t in _getBodyEvals(nominalBody))
					{
						if (!t.IsDeleted && CompareMethod(nominalBody, t, tuple.Item2))
						{
							collection.Add(t);
						}
					}
				}
			}
			if (_selectSeed && _searchInfo.Seed != null)
			{
				// The seed is added only when _selectSeed is set, and can duplicate an item
				// already found.
				T t2 = (T)((object)_searchInfo.Seed.FirstOrDefault((IEvaluation s) => s is T));
				if (t2 != null)
				{
					collection.Add(t2);
				}
			}
			return collection;
		}
	}
}
