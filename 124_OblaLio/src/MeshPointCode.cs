namespace OblaLio
{
    public enum MeshPointCode
    {
        /// <summary>
        /// Undefined is -1, so the zero default means Facet, not undefined.
        /// </summary>
        Undefined = -1,
        Facet = 0,
        /// <summary>
        /// The vertex codes run 1 to 3 and the edge codes 4 to 6, one per corner or side of a
        /// facet.
        /// </summary>
        Vertex0 = 1,
        Vertex1 = 2,
        Vertex2 = 3,
        Edge0 = 4,
        Edge1 = 5,
        Edge2 = 6,
        Section = 7,
        Area = 8,
        Loop = 9,
    }
}
