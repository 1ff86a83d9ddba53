namespace OblaLio.Commands
{
    /// <summary>
    /// A command initializer that may carry binary data (import persistence, labels) which the
    /// script recorder keeps in the document's binary data map beside the recorded script.
    /// </summary>
    public interface ICommandInitializer
    {
        /// <summary>
        /// The data to keep with the recorded command, or null when there is none.
        /// </summary>
        ICommandBinaryData GetCommandBinaryData();
    }
}
