namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the insertion of files into the open document: the script generators
    /// write a DocumentInsert call from the file names and, when present, the persistence map of
    /// the binary data.
    /// </summary>
    public abstract class ScriptInsertManyFilesWrapperCommandInitializer : CommandInitializer, ICommandInitializer
    {
        /// <summary>
        /// Names of the files inserted.
        /// </summary>
        public abstract string[] FileNames { get; protected set; }

        /// <summary>
        /// The data recorded with the command; none unless an initializer has some.
        /// </summary>
        public virtual ICommandBinaryData GetCommandBinaryData()
        {
            return null;
        }
    }
}
