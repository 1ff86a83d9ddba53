namespace OblaLio.Commands.ScriptObject.Legacy
{
    /// <summary>
    /// The file settings an older-format script passes to open, insert and save.
    /// </summary>
    public interface IFileSettings_Legacy
    {
        FileSettings Settings { get; }
    }
}
