namespace OblaLio.Commands
{
    /// <summary>
    /// A command that can be merged with the command executed before it (one undo step for both).
    /// </summary>
    public interface ICompressibleCommand
    {
        bool IsCompressibleWith(ICommand previousCommand);
    }
}
