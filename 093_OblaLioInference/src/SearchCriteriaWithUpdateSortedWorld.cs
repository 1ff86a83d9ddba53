/*
 * Face query that scans a supplied face collection first and then the faces of each search body.
 * Both passes use the same comparer and the search value from one Update call. Unlike the base
 * class, an abort raises SearchAbortedException instead of returning partial results, so callers
 * must catch it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Inference
{
	public class SearchCriteriaWithUpdateSortedWorld<TSearch> : SearchCriteriaWithUpdate<INominalFace, TSearch>
	{
		private readonly ICollection<INominalFace> _nomSortedWorld;
			public SearchCriteriaWithUpdateSortedWorld(SearchInfoWithUpdate<TSearch> searchInfo, ICollection<INominalFace> nomSortedWorld, Func<INominalBody, ICollection<INominalFace>> getTEvals, Func<INominalBody, INominalFace, TSearch, bool> compareMethod, bool selectSeed = false) : base(searchInfo, getTEvals, compareMethod, selectSeed)
			{
				_nomSortedWorld = nomSortedWorld;
			}

		public override ICollection<INominalFace> ExecuteFind(IRelationSyncEvents relationSyncEvents)
		{
			ICollection<INominalFace> collection = new List<INominalFace>();
			Tuple<bool, TSearch> tuple = _searchInfo.Update();
			if (!tuple.Item1)
			{
				return collection;
			}
			// Each pre-supplied face is compared against its own parent body, since no search body
			// is in hand here.
			foreach (INominalFace nominalFace in _nomSortedWorld)
			{
				if (!nominalFace.IsDeleted)
				{
					if (relationSyncEvents != null && relationSyncEvents.IsAborted)
					{
						throw new SearchAbortedException();
					}
					// There is no de-duplication, so a face in both the supplied collection and a
					// search body is added twice.
					if (CompareMethod(nominalFace.Parent, nominalFace, tuple.Item2))
					{
						collection.Add(nominalFace);
					}
				}
			}
			foreach (INominalBody nominalBody in _searchInfo.GetSearchBodies())
			{
				if (!nominalBody.IsDeleted)
				{
					if (relationSyncEvents != null && relationSyncEvents.IsAborted)
					{
						throw new SearchAbortedException();
					}
					foreach (INominalFace nominalFace2 in _getBodyEvals(nominalBody))
					{
						if (!nominalFace2.IsDeleted && CompareMethod(nominalBody, nominalFace2, tuple.Item2))
						{
							collection.Add(nominalFace2);
						}
					}
				}
			}
			if (_selectSeed && _searchInfo.Seed != null)
			{
				// The cast is unchecked beyond the type filter; a null result simply adds nothing.
				INominalFace nominalFace3 = (INominalFace)_searchInfo.Seed.FirstOrDefault((IEvaluation s) => s is INominalFace);
				if (nominalFace3 != null)
				{
					collection.Add(nominalFace3);
				}
			}
			return collection;
		}
	}
}
