/*
 * Result of the extrude-block-faces command; Blocking comes from GetModified rather than
 * GetCreated, so it lists blockings the command changed.
 */
using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class ExtrudeBlockFacesResult : CommandResult
    {
        public ICollection<IBlocking> Blocking { get; private set; }

        internal ExtrudeBlockFacesResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            Blocking = GetModified<IBlocking>();
        }
    }
}
