using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;

namespace OblaLio.Inference
{
    /// <summary>
    /// A <see cref="ISearchCriteria{T}"/> that implements beam inferences, with the ability to store 
    /// <see cref="TSearch"/> information to share between beam comparisons.
    /// </summary>
    /// <typeparam name="T"><see cref="IEvaluation"/> to find that will be on a <see cref="Line"/></typeparam>
    /// <typeparam name="TSearch">Type of data to share between evaluations</typeparam>
    public class BeamSearchCriteriaWithUpdate<T, TSearch> : ISearchCriteria<T> where T : IEvaluation
    {
        /// <summary>
        /// Given a <see cref="IBeam"/>, return a collection of <see cref="T"/>s to search
        /// </summary>
        protected readonly Func<IBeam, ICollection<T>> _getTEvals;
        /// <summary>
        /// Given a <see cref="IBeam"/>, a <see cref="T"/>, and a <see cref="TSearch"/>, tell if the T 
        /// would be a candidate for the inference
        /// </summary>
        protected readonly Func<IBeam, T, TSearch, bool> CompareMethod;
        /// <summary>
        /// A <see cref="BeamSearchInfoWithUpdate{T}"/> that specifies the <see cref="IBeam"/>s of interest
        /// </summary>
        protected readonly BeamSearchInfoWithUpdate<TSearch> _searchInfo;
        /// <summary>
        /// When true, will always add _searchInfo.Seed of type <see cref="T"/> if found.
        /// </summary>
        protected readonly bool _selectSeed;

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="searchInfo">A <see cref="BeamSearchInfoWithUpdate{T}"/> that specifies the <see cref="IBeam"/>s of interest</param>
        /// <param name="getTEvals">Given a <see cref="IBeam"/>, return a collection of <see cref="T"/>s to search</param>
        /// <param name="compareMethod">
        /// Given a <see cref="IBeam"/>, a <see cref="T"/>, and a <see cref="TSearch"/>, tell if the T 
        /// would be a candidate for the inference
        /// </param>
        /// <param name="selectSeed">When true, will always add _searchInfo.Seed of type <see cref="T"/> if found.</param>
        public BeamSearchCriteriaWithUpdate(BeamSearchInfoWithUpdate<TSearch> searchInfo, Func<IBeam, ICollection<T>> getTEvals,
            Func<IBeam, T, TSearch, bool> compareMethod, bool selectSeed = false)
        {
            _getTEvals = getTEvals;
            CompareMethod = compareMethod;
            _searchInfo = searchInfo;
            _selectSeed = selectSeed;
        }

        /// <inheritdoc />
        public virtual ICollection<T> ExecuteFind(IRelationSyncEvents relationSyncEvents)
        {
            ICollection<T> toReturn = new List<T>();

            // Update runs once, before the beam loop; its Item2 is handed unchanged to every
            // comparison, so shared results are computed once per find.
            Tuple<bool, TSearch> updatedInfo = _searchInfo.Update();
            // When Update says not to fire, the result is empty and no beams are walked, and the
            // seed is not added either.
            if (!updatedInfo.Item1) return toReturn;
            
            // AllBeams re-walks the part and checks visibility on every read; it is read once
            // here.
            foreach (IBeam beam in _searchInfo.AllBeams)
            {
                // Deleted beams and evaluations are skipped so they never reach CompareMethod.
                if (beam.IsDeleted) continue;

                //abort if inference is canceled
                if (relationSyncEvents != null && relationSyncEvents.IsAborted) return toReturn;

                foreach (T queryEval in _getTEvals(beam))
                {
                    if (queryEval.IsDeleted)
                    {
                        continue;
                    }

                    if (CompareMethod(beam, queryEval, updatedInfo.Item2))
                    {
                        // An evaluation shared by several beams is added once for each beam it
                        // passes with, so the result may hold duplicates.
                        toReturn.Add(queryEval);
                    }
                }
            }

            if (_selectSeed && _searchInfo.Seed != null)
            {
                // Only the first seed entry of type T is used; the others are ignored.
                T seed = (T) _searchInfo.Seed.FirstOrDefault(s => s is T);
                // The seed is added even if a beam comparison already added it, so it may appear
                // twice.
                if (seed != null) toReturn.Add(seed);
            }
            return toReturn;
        }
    }
}
