using OblaLio.Commands.Script;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the SplitEdge command script run (by count, point, proportion or length):
    /// whether the command succeeded.
    /// </summary>
    public class SplitEdgeResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SplitEdgeResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        internal SplitEdgeResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end SplitEdgeResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace
