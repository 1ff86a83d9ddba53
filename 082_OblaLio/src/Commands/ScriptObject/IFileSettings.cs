namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// The file settings a script passes to open, insert and save (applied there through ApplySettings).
    /// </summary>
    public interface IFileSettings
    {
        FileSettings Settings { get; }
    }
}
