/*
 * Result of the detach-faces command, exposing the bodies it created.
 */
using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class DetachFacesResult : CommandResult
    {
        /// <summary>
        /// The bodies that were created by the command.
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        internal DetachFacesResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // GetCreated runs only when info is present; with a null info, CreatedBodies keeps its
            // default null rather than becoming an empty collection.
            if ( info != null )
            {
                CreatedBodies = GetCreated<IDesignBody>();
            }
        }
    }
}
