using OblaLio.Commands.Script;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the FacetSplit command script Run: whether the command succeeded.
    /// </summary>
    public class FacetSplitResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FacetSplitResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        public FacetSplitResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end FacetSplitResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace
