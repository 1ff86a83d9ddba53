namespace OblaLio.Api.V23
{
    /// <summary>
    /// The layout of a hatch: rectangular, or (any other value) triangular; members in V13's order.
    /// </summary>
    public enum HatchPattern
    {
        Rectangular,
        Triangular
    }
}
