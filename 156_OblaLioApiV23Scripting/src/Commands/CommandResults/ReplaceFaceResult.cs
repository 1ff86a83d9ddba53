/*
 * Result of the replace-face command, exposing the design faces it created through createdFace.
 */
using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class ReplaceFaceResult : CommandResult
    {
        public ICollection<IDesignFace> createdFace { get; private set; }

        public ReplaceFaceResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // With a null info, createdFace stays null instead of being filled by GetCreated.
            if ( info != null )
            {
                createdFace = GetCreated<IDesignFace>();
            }
        }
    }
}
