namespace OblaLio.Api.V19
{
    /// <summary>
    /// The fit of a standard hole; the program's HoleFit members in its order (HoleFitTypeHelper maps them).
    /// </summary>
    public enum HoleFit
    {
        Nominal,
        Close,
        Medium,
        Free
    }
}
