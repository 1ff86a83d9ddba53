/*
 * SearchInfo that carries an update delegate. Update passes this instance to the delegate and
 * returns its success flag and search value. PrevResult is a settable slot reachable through that
 * instance between runs.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Inference
{
	public class SearchInfoWithUpdate<TSearch> : SearchInfo
	{
		private Func<SearchInfoWithUpdate<TSearch>, Tuple<bool, TSearch>> _updateFunc;
		public SearchInfoWithUpdate(Traversal searchType, ICollection<INominalBody> otherBodies, Func<ICollection<INominalBody>> getAllBodies, bool searchAllBodies, Func<SearchInfoWithUpdate<TSearch>, Tuple<bool, TSearch>> updateFunc) :base(searchType, otherBodies, getAllBodies, searchAllBodies)
		{
			_updateFunc = updateFunc;
		}

		public TSearch PrevResult { get; set; }

		public Tuple<bool, TSearch> Update()
		{
			return _updateFunc(this);
		}

		/// <summary>
		/// Clones the other SearchInfo's bodies and flags and shares its Seed collection, then
		/// attaches the new delegate.
		/// </summary>
		public SearchInfoWithUpdate(SearchInfo other, Func<SearchInfoWithUpdate<TSearch>, Tuple<bool, TSearch>> updateFunc) : base(other)
		{
			_updateFunc = updateFunc;
		}
	}
}
