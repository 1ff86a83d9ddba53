using OblaLio.Commands.Script;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the FacetIntersect command script Run: whether the command succeeded.
    /// </summary>
    public class FacetIntersectResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FacetIntersectResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        public FacetIntersectResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end FacetIntersectResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace
