/*
 * Result of the revolve-block-faces command; it forwards success and info and declares a read-only
 * Blocking collection.
 */
using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class RevolveBlockFacesResult : CommandResult
    {
        public ICollection<IBlocking> Blocking { get; private set; }

        internal RevolveBlockFacesResult( bool success, ICommandInfo info )
            : base( success, info )
        { }
    }
}
