namespace OblaLio.Api.V23
{
    /// <summary>
    /// The inspection fit of a hole; the members and their order are those of the scripting
    /// commands' HoleFit, which HoleFitHelper maps by name.
    /// </summary>
    public enum HoleFit
    {
        Nominal,
        Close,
        Medium,
        Free,
    }
}
