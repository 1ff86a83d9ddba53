using System;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Inference
{
    /// <summary>
    /// A <see cref="BeamSearchInfo"/> with an Update method that runs when the inference fires.
    /// Can be used to cache some results during an inference so we don't recalculate for every beam in the part
    /// </summary>
    public class BeamSearchInfoWithUpdate<TSearch> : BeamSearchInfo
    {
        /// <summary>
        /// Function to check if the inference should fire, and to store results
        /// </summary>
        private readonly Func<BeamSearchInfoWithUpdate<TSearch>, Tuple<bool, TSearch>> _updateFunc;

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="searchInfo">A <see cref="SearchInfo"/> object</param>
        /// <param name="activePart">The active part</param>
        /// <param name="windowVisualOverride">Needed to determine if objects are visible or not.</param>
        /// <param name="updateFunc">Function to check if the inference should fire, and to store results</param>
        public BeamSearchInfoWithUpdate(SearchInfo searchInfo,
            IPart activePart, IHasVisualOverride windowVisualOverride, Func<BeamSearchInfoWithUpdate<TSearch>, Tuple<bool, TSearch>> updateFunc)
            : base(searchInfo, activePart, windowVisualOverride)
        {
            // The function runs once per ExecuteFind, before any beam is compared, so work shared
            // by all beams is done once rather than per beam.
            _updateFunc = updateFunc;
        }

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="other">A <see cref="BeamSearchInfo"/> object</param>
        /// <param name="updateFunc">Function to check if the inference should fire, and to store results</param>
        public BeamSearchInfoWithUpdate(BeamSearchInfo other, Func<BeamSearchInfoWithUpdate<TSearch>, Tuple<bool, TSearch>> updateFunc)
            : base(other)
        {
            // Copies the part and visual override from the other info; PrevResult starts at its
            // default and is not copied.
            _updateFunc = updateFunc;
        }

        /// <summary>
        /// Result from previous inference (if any)
        /// </summary>
        public TSearch PrevResult { get; set; }

        /// <summary>
        /// Run <see cref="_updateFunc"/>
        /// </summary>
        /// <returns>A <see cref="Tuple{T1, T2}"/> containing whether we should execute the search, and the search information returned by
        /// <see cref="_updateFunc"/></returns>
        public Tuple<bool, TSearch> Update()
        {
            // The function gets this instance, so it can read PrevResult and other search state
            // when deciding whether to fire and what to share.
            return _updateFunc(this);
        }
    }
}
