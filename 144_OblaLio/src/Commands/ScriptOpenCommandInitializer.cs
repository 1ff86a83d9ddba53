using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the opening of documents: the script generators write a DocumentOpen
    /// call from the file names and, when present, the persistence map of the binary data.
    /// </summary>
    public abstract class ScriptOpenCommandInitializer : CommandInitializer, ICommandInitializer
    {
        /// <summary>
        /// Names of the files opened.
        /// </summary>
        public abstract ICollection<string> FileNames { get; protected set; }

        /// <summary>
        /// The data recorded with the command; none unless an initializer has some.
        /// </summary>
        public virtual ICommandBinaryData GetCommandBinaryData()
        {
            return null;
        }
    }
}
