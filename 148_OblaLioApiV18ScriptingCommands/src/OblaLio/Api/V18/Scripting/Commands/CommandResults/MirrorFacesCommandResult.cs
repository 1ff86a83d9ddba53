using OblaLio.Commands.Script;

namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the MirrorFaces command script run: whether the command succeeded.
    /// </summary>
    public class MirrorFacesCommandResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MirrorFacesCommandResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        internal MirrorFacesCommandResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end MirrorFacesCommandResult
} // end OblaLio.Api.V18.Scripting.Commands.CommandResults namespace
