using OblaLio.Commands.Script;

namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the Mirror command script run: whether the command succeeded.
    /// </summary>
    public class MirrorCommandResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MirrorCommandResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        internal MirrorCommandResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end MirrorCommandResult
} // end OblaLio.Api.V18.Scripting.Commands.CommandResults namespace
