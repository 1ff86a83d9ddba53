using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of mirroring bodies, listing the bodies the command created.
    /// </summary>
    public class MirrorCommandResult : CommandResult
    {
        /// <summary>
        /// The bodies that were created by the command.
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        /// <summary>
        /// MirrorCommandResult
        /// </summary>
        /// <param name="success">Execution status.</param>
        /// <param name="info">Command info.</param>
        internal MirrorCommandResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Without command info CreatedBodies stays null rather than empty.
            if ( info != null )
            {
                CreatedBodies = GetCreated<IDesignBody>();
            }
        }
    }
}
