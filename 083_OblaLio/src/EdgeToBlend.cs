namespace OblaLio
{
    /// <summary>
    /// Allows for the specification of an edge fragment to blend.
    /// </summary>
    public struct EdgeToBlend
    {
        private readonly IMoniker<INominalEdge> nomEdge;
        private readonly int fragmentIndex;

        /// <summary>
        /// Creates a edge blend description using the nominal moniker and the fragment index.
        /// </summary>
        /// <param name="nomEdge">A moniker to a nominal edge.</param>
        /// <param name="fragmentIndex">The index of the fragment of the specified edge to blend.</param>
        public EdgeToBlend(IMoniker<INominalEdge> nomEdge, int fragmentIndex)
        {
            this.nomEdge = nomEdge;
            this.fragmentIndex = fragmentIndex;
        }

        /// <summary>
        /// Gets the nomianl edge of the blend.
        /// </summary>
        public IMoniker<INominalEdge> NominalEdge
        {
            get { return nomEdge; }
        }

        /// <summary>
        /// Gets the fragment index for the nominal blend edge.
        /// </summary>
        public int FragmentIndex
        {
            get { return fragmentIndex; }
        }
    }
}
