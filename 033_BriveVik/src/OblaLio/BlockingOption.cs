namespace OblaLio
{
    /// <summary>
    /// How the number of divisions of a blocking is selected: by divisions on the edges.
    /// </summary>
    public enum BlockingOption
    {
        DivisionsOnEdges = 0
    }
}
