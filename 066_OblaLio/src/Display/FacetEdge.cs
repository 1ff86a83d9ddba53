namespace OblaLio.Display
{
    /// <summary>
    /// One side of a facet: the indices of its two vertices, in the facet's order.
    /// </summary>
    struct FacetEdge
    {
        public readonly int Start;
        public readonly int End;

        public FacetEdge(int start, int end)
        {
            Start = start;
            End = end;
        }
    }
}
