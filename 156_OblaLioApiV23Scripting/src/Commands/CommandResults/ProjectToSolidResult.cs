using System.Linq;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Exposes a single created body instead of a collection.
    /// </summary>
    public class ProjectToSolidResult : CommandResult
    {
        /// <summary>
        /// The body that was created by the command.
        /// </summary>
        public IDesignBody CreatedBody { get; private set; }

        /// <summary>
        /// ProjectToSolidResult
        /// </summary>
        /// <param name="success">Execution status.</param>
        /// <param name="info">Command info.</param>
        internal ProjectToSolidResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Takes only the first created body; extra ones are dropped, and none gives null.
            CreatedBody = GetCreated<IDesignBody>().FirstOrDefault();
        }
    }
}
