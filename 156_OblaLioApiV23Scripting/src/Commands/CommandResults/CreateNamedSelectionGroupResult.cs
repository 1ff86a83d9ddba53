using System.Linq;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result that exposes one named selection group created by the command.
    /// </summary>
    public class CreateNamedSelectionGroupResult : CommandResult
    {
        /// <summary>
        /// The named selection created by the command.
        /// </summary>
        public Group CreatedNamedSelection { get; private set; }

        /// <summary>
        /// CreateNamedSelectionGroupResult
        /// </summary>
        /// <param name="success">Execution status.</param>
        /// <param name="info">Command info.</param>
        public CreateNamedSelectionGroupResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            if ( info != null )
            {
                // Only the first created group is kept; none found leaves it null.
                CreatedNamedSelection = GetCreated<Group>().FirstOrDefault();
            }
        }
    }
}
