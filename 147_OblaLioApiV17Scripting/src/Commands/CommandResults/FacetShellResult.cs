using OblaLio.Commands.Script;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the FacetShell command script Run: whether the command succeeded.
    /// </summary>
    public class FacetShellResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FacetShellResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        public FacetShellResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end FacetShellResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace
