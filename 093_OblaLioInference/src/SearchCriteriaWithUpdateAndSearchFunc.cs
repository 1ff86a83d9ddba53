/*
 * Variant that ignores search bodies. Once Update succeeds, candidates come from _getTEvals
 * applied to the update's result. They are filtered by _compareMethod with that same result, and
 * then the first seed of type T is optionally appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Inference
{
	public class SearchCriteriaWithUpdateAndSearchFunc<TSearch, T> : SearchCriteriaWithUpdate<T, TSearch> where T : IEvaluation
	{
		private readonly Func<TSearch, ICollection<T>> _getTEvals;
		private readonly Func<T, TSearch, bool> _compareMethod;
			/// <summary>
			/// The base delegates are null; this override uses only its own two fields.
			/// </summary>
			public SearchCriteriaWithUpdateAndSearchFunc(SearchInfoWithUpdate<TSearch> searchInfo, Func<TSearch, ICollection<T>> getTEvals, Func<T, TSearch, bool> compareMethod, bool selectSeed = false) : base(searchInfo, null, null, selectSeed)
			{
				_getTEvals = getTEvals;
				_compareMethod = compareMethod;
			}

		public override ICollection<T> ExecuteFind(IRelationSyncEvents relationSyncEvents)
		{
			ICollection<T> collection = new List<T>();
			Tuple<bool, TSearch> tuple = _searchInfo.Update();
			if (!tuple.Item1)
			{
				return collection;
			}
			// There is no abort check in this loop, so the sync events have no effect.
			foreach (T tevals in _getTEvals(tuple.Item2))
			{
				if (!tevals.IsDeleted && _compareMethod(tevals, tuple.Item2))
				{
					collection.Add(tevals);
				}
			}
			if (_selectSeed && _searchInfo.Seed != null)
			{
				T t = (T)((object)_searchInfo.Seed.FirstOrDefault((IEvaluation s) => s is T));
				if (t != null)
				{
					collection.Add(t);
				}
			}
			return collection;
		}
	}
}
