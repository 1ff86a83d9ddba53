namespace OblaLio
{
    /// <summary>
    /// A face together with which of its contiguous pieces is meant; the face counterpart of
    /// EdgeFragment.
    /// </summary>
    public struct FaceFragment
    {
        private readonly INominalFace nomFace;
        private readonly int fragmentIndex;

        public FaceFragment(INominalFace nomFace, int fragmentIndex)
        {
            this.nomFace = nomFace;
            this.fragmentIndex = fragmentIndex;
        }

        /// <summary>
        /// Gets the index of the fragment of its OriginalFace.
        /// OriginalFace's equivalent interface function is ISurvivableWithFragments.GetSurvivingFragment().
        /// </summary>
        public int FragmentIndex
        {
            get { return fragmentIndex; }
        }

        /// <summary>
        /// Gets the INominalFace of which this object represents a contiguous fragment.
        /// </summary>
        public INominalFace OriginalFace
        {
            get { return nomFace; }
        }

        /// <summary>
        /// A degenerate FaceFragment object that does not represent a particular face or fragment.
        /// Equal to default(FaceFragment).
        /// </summary>
        public static readonly FaceFragment Empty;

        /// <summary>
        /// Boolean indicating whether OriginalFace has been set.
        /// True when (this == FaceFragment.Empty).
        /// </summary>
        public bool IsEmpty
        {
            // Only the face is checked, so a fragment with a null face counts as empty whatever
            // its index.
            get { return nomFace == null; }
        }
    }
}
