namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>
    /// How a beam profile is created (as V17's): from the standard library, exactly, or imported.
    /// </summary>
    public enum CreationType
    {
        Standard,
        Exact,
        Imported
    }
}
