using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Inference {

    /// <summary>
    /// Results for determining the properties of a bolt
    /// </summary>
    public class BoltSearchInfo : SearchInfo {
        /// <summary>
        /// The part we are searching in
        /// </summary>
        protected readonly IPart _activePart;

        protected IHasVisualOverride _windowVisualOverride;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="searchInfo"></param>
        /// <param name="activePart"></param>
        /// <param name="windowVisualOverride"></param>
        public BoltSearchInfo(SearchInfo searchInfo, IPart activePart, IHasVisualOverride windowVisualOverride) : base(searchInfo) {
            _activePart = activePart;
            _windowVisualOverride = windowVisualOverride;
        }

        ///<summary>
        ///Copy constructor
        ///</summary>
        public BoltSearchInfo(BoltSearchInfo other) : base(other) {
            // Shares the same part and visual override as the source rather than copying them.
            _activePart = other._activePart;
            _windowVisualOverride = other._windowVisualOverride;
        }

        /// <summary>
        /// Bolts hidden in the window are dropped, so searches only consider what the user can see.
        /// </summary>
        public static ICollection<IBolt> GetAllBolts(IPart activePart, IHasVisualOverride windowVisualOverride) {
            // The null argument is passed straight through to WalkChildren.
            IEnumerable<IBolt> allBolts = activePart.WalkChildren<IBolt>(null);
            var visibleBolts = new List<IBolt>();
            foreach (IBolt bolt in allBolts) {
                if (AppearanceHelper.IsVisible(bolt, windowVisualOverride)) {
                    visibleBolts.Add(bolt);
                }
            }
            return visibleBolts;
        }

        /// <summary>
        /// All bolts in the active Part.
        /// </summary>
        public ICollection<IBolt> AllBolts {
            // Recomputed on every read: each access walks the part again and reflects current
            // visibility, so callers that loop should cache it.
            get { return GetAllBolts(_activePart, _windowVisualOverride); }
        }
    }

    /// <summary>
    ///  BoltSearchInfo with an additional method for updating
    /// </summary>
    /// <typeparam name="TSearch"></typeparam>
    public class BoltSearchInfoWithUpdate<TSearch> : BoltSearchInfo {
        /// <summary>
        /// Returns whether the search may proceed and the value to compare against; it receives
        /// this instance so it can read or store PrevResult.
        /// </summary>
        private System.Func<BoltSearchInfoWithUpdate<TSearch>, System.Tuple<bool, TSearch>> _updateFunc;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="searchInfo"></param>
        /// <param name="activePart"></param>
        /// <param name="windowVisualOverride"></param>
        public BoltSearchInfoWithUpdate(SearchInfo searchInfo, IPart activePart, IHasVisualOverride windowVisualOverride, System.Func<BoltSearchInfoWithUpdate<TSearch>, System.Tuple<bool, TSearch>> updateFunc) : base(searchInfo, activePart, windowVisualOverride) {
            _updateFunc = updateFunc;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="other"></param>
        /// <param name="updateFunc"></param>
        public BoltSearchInfoWithUpdate(BoltSearchInfo other, System.Func<BoltSearchInfoWithUpdate<TSearch>, System.Tuple<bool, TSearch>> updateFunc) : base(other) {
            // Carries over part, window override and base search state from any BoltSearchInfo
            // while attaching a new update function.
            _updateFunc = updateFunc;
        }

        /// <summary>
        /// Holds the last computed value so the update function can compare against it and avoid
        /// cyclical updating.
        /// </summary>
        public TSearch PrevResult { get; set; }

        /// <summary>
        /// Performs the update
        /// </summary>
        /// <returns></returns>
        public System.Tuple<bool, TSearch> Update() {
            return _updateFunc(this);
        }
    }
}
