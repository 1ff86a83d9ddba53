using OblaLio.Commands.Script;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the FacetThicken command script Run: whether the command succeeded.
    /// </summary>
    public class FacetThickenResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FacetThickenResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        public FacetThickenResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end FacetThickenResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace
