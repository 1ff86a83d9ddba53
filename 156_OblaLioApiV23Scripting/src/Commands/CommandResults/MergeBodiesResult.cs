using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of merging bodies, listing the bodies the command created.
    /// </summary>
    public class MergeBodiesResult : CommandResult
    {
        /// <summary>
        /// The bodies that were created by the command.
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        internal MergeBodiesResult(bool success, ICommandInfo info)
            : base(success, info)
        {
            // Filled unconditionally, with no null check on info.
            CreatedBodies = GetCreated<IDesignBody>();
        }
    }
}
