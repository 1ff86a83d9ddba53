namespace OblaLio
{
    /// <summary>
    /// An edge together with which of its contiguous pieces is meant; unlike EdgeToBlend it holds
    /// the resolved edge rather than a moniker.
    /// </summary>
    public struct EdgeFragment
    {
        private readonly INominalEdge nomEdge;
        private readonly int fragmentIndex;

        public EdgeFragment(INominalEdge nomEdge, int fragmentIndex)
        {
            this.nomEdge = nomEdge;
            this.fragmentIndex = fragmentIndex;
        }

        /// <summary>
        /// Gets the index of the fragment of its OriginalEdge.
        /// OriginalEdge's equivalent interface function is ISurvivableWithFragments.GetSurvivingFragment().
        /// </summary>
        public int FragmentIndex
        {
            get { return fragmentIndex; }
        }

        /// <summary>
        /// Gets the INominalEdge of which this object represents a contiguous fragment.
        /// </summary>
        public INominalEdge OriginalEdge
        {
            get { return nomEdge; }
        }

        /// <summary>
        /// A degenerate EdgeFragment object that does not represent a particular edge or fragment.
        /// Equal to default(EdgeFragment).
        /// </summary>
        public static readonly EdgeFragment Empty;

        /// <summary>
        /// Boolean indicating whether OriginalEdge has been set.
        /// True when (this == EdgeFragment.Empty).
        /// </summary>
        public bool IsEmpty
        {
            // Only the edge is checked, so a fragment with a null edge counts as empty whatever
            // its index.
            get { return nomEdge == null; }
        }
    }
}
