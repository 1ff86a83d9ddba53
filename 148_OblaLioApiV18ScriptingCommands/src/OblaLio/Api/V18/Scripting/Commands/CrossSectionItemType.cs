namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>
    /// Specifies types of cross-section shape (as V17's).
    /// </summary>
    public enum CrossSectionItemType
    {
        Unknown,
        Channel,
        Circular,
        Disk,
        FlatBar,
        Hat,
        I,
        L,
        Rectangular,
        T,
        Z,
        UserDefined
    }
}
