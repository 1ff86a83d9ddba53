namespace OblaLio.Api.V9.Modeler
{
    /// <summary>
    /// The kind of a shell (Shell.Type): the same members and values as V13's.
    /// </summary>
    public enum ShellType
    {
        Outer = 0,
        Inner = 1,
        General = 2,
    }
}
