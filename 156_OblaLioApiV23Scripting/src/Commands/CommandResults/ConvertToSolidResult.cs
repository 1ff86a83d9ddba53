using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of converting to solid, listing the bodies the command created.
    /// </summary>
    public class ConvertToSolidResult : CommandResult
    {
        /// <summary>
        /// The bodies that were created by the command.
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        /// <summary>
        /// ConvertToSolidResult
        /// </summary>
        /// <param name="success">Execution status.</param>
        /// <param name="info">Command info.</param>
        internal ConvertToSolidResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Filled unconditionally, with no null check on info.
            CreatedBodies = GetCreated<IDesignBody>();
        }
    }
}
