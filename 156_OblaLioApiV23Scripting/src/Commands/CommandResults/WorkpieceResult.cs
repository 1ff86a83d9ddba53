/*
 * Result of the workpiece command, exposing the design bodies the command created.
 */
using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class WorkpieceResult : CommandResult
    {
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        internal WorkpieceResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // The null check leaves CreatedBodies null when no command info is given, rather than
            // calling GetCreated.
            if ( info != null )
            {
                CreatedBodies = GetCreated<IDesignBody>();
            }
        }
    }
}
