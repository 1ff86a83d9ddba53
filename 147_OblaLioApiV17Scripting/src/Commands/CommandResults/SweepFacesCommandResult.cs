using OblaLio.Commands.Script;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the SweepFaces command script Run: whether the command succeeded.
    /// </summary>
    public class SweepFacesCommandResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SweepFacesCommandResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        public SweepFacesCommandResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end SweepFacesCommandResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace
