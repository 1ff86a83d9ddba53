/*
 * Runs a single design-object query body by body. For each live search body, _getTEvals supplies
 * candidates, and the live ones that CompareMethod accepts are kept. When _selectSeed is set, the
 * first seed item of type T is appended afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Inference
{
	public class SearchCriteria<T> : ISearchCriteria<T> where T : IEvaluation
	{
		protected readonly Func<INominalBody, ICollection<T>> _getTEvals;

		protected readonly Func<T, bool> CompareMethod;

		protected readonly SearchInfo _searchInfo;

		protected readonly bool _selectSeed;

		public SearchCriteria(SearchInfo searchInfo, Func<INominalBody, ICollection<T>> getTEvals,
			Func<T, bool> compareMethod, bool selectSeed = false)
		{
			_getTEvals = getTEvals;
			CompareMethod = compareMethod;
			_searchInfo = searchInfo;
			_selectSeed = selectSeed;
		}

		public SearchInfo SearchInfo
		{
			get
			{
				return _searchInfo;
			}
		}

		public virtual ICollection<T> ExecuteFind(IRelationSyncEvents relationSyncEvents = null)
		{
			ICollection<T> collection = new List<T>();
			// The search bodies are recomputed on every run, so seed and body changes take effect
			// immediately.
			foreach (INominalBody nominalBody in SearchInfo.GetSearchBodies())
			{
				if (!nominalBody.IsDeleted)
				{
					// The abort is checked once per live body, before its candidates, and returns
					// the results gathered so far.
					if (relationSyncEvents != null && relationSyncEvents.IsAborted)
					{
						return collection;
					}
					foreach (T tevals in _getTEvals(nominalBody))
					{
						if (!tevals.IsDeleted && CompareMethod(tevals))
						{
							collection.Add(tevals);
						}
					}
				}
			}
			if (_selectSeed && SearchInfo.Seed != null)
			{
				// The seed is appended even if it was already found, so it can appear twice.
				T t = (T)((object)SearchInfo.Seed.FirstOrDefault((IEvaluation s) => s is T));
				if (t != null)
				{
					collection.Add(t);
				}
			}
			return collection;
		}
	}
}
