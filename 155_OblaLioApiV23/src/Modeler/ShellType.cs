namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// The kind of a shell, as V19's API gives it (Shell.Type).
    /// </summary>
    public enum ShellType
    {
        Outer = 0,
        Inner = 1,
        General = 2
    }
}
