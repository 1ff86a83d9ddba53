using OblaLio.Commands.Script;

namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the MirrorComponents command script run: whether the command succeeded.
    /// </summary>
    public class MirrorComponentsCommandResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MirrorComponentsCommandResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        internal MirrorComponentsCommandResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end MirrorComponentsCommandResult
} // end OblaLio.Api.V18.Scripting.Commands.CommandResults namespace
