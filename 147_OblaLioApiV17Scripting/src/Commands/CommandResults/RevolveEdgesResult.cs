using OblaLio.Commands.Script;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the RevolveEdge command script Run: whether the command succeeded.
    /// </summary>
    public class RevolveEdgesResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RevolveEdgesResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        public RevolveEdgesResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end RevolveEdgesResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace
