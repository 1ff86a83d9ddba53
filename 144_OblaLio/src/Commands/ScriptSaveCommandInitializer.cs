namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the saving of a design: the script generators write a DocumentSave
    /// call with the path saved to (none for a save to the document's own location).
    /// </summary>
    public abstract class ScriptSaveCommandInitializer : CommandInitializer
    {
        /// <summary>
        /// The type of file written, when one was chosen.
        /// </summary>
        public abstract FileTypes? FileType { get; }

        /// <summary>
        /// The path saved to.
        /// </summary>
        public abstract string FilePath { get; }
    }
}
