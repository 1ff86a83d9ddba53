using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Inference {

    /// <summary>
    /// A generic class that makes it easy to implement a bolt ISearchCriteria
    /// Each subclass needs to define a inner class implementing BoltSearchInfo 
    /// which implements the info type needed for this specific search criteria
    /// This class also has the ability to have searched stored in search info and then
    /// update itself during the search. The update must be done in a way that protects
    /// against cyclical updating issues.
    /// </summary>
    /// <typeparam name="TObj">The type of TDesignObject, for example IEdge</typeparam>
    /// <typeparam name="TSearch">The type to be computed before the search.</typeparam>
    public class BoltSearchCriteriaWithUpdate<TObj, TSearch> : ISearchCriteria<TObj>
      where TObj : IEvaluation {
        protected readonly Func<IBolt, ICollection<TObj>> _getTEvals;
        protected readonly Func<IBolt, TObj, TSearch, bool> CompareMethod;
        protected readonly BoltSearchInfoWithUpdate<TSearch> _searchInfo;
        protected readonly bool _selectSeed;


        public BoltSearchCriteriaWithUpdate(
          BoltSearchInfoWithUpdate<TSearch> searchInfo,
          Func<IBolt, ICollection<TObj>> getTEvals,
          Func<IBolt, TObj, TSearch, bool> compareMethod,
          bool selectSeed = false) {
            _getTEvals = getTEvals;
            CompareMethod = compareMethod;
            _searchInfo = searchInfo;
            _selectSeed = selectSeed;
        }

        public virtual ICollection<TObj> ExecuteFind(IRelationSyncEvents relationSyncEvents) {

            ICollection<TObj> ret = new List<TObj>();

            // Update runs once per find, before the bolt loop, so every comparison uses the same
            // search value.
            System.Tuple<bool, TSearch> updateData = this._searchInfo.Update();
            // A false flag means nothing should be searched, so an empty result is returned.
            if(!updateData.Item1) {
                return ret;
            }

            foreach (IBolt bolt in _searchInfo.AllBolts) {
                if (bolt.IsDeleted)
                    continue;

                // An abort stops mid-walk and returns the matches found so far, not an empty list.
                if (relationSyncEvents != null && relationSyncEvents.IsAborted)
                    return ret;

                ICollection<TObj> tEvals = _getTEvals(bolt);
                foreach (TObj tEval in tEvals) {
                    if (tEval.IsDeleted)
                        continue;

                    // Matches keep the order of AllBolts and of each bolt's items; an item
                    // reachable from two bolts can be added twice.
                    if (CompareMethod(bolt, tEval, updateData.Item2)) {
                        ret.Add(tEval);
                    }
                }
            }

            // Add the seed if it's the right type. 
            if (_selectSeed && _searchInfo.Seed != null) {
                // Only the first seed element of type TObj is taken; others are ignored.
                TObj seed = (TObj)_searchInfo.Seed.FirstOrDefault(s => s is TObj);
                if (seed != null) {
                    ret.Add(seed);
                }
            }
            
            return ret;
        }

    }

}
