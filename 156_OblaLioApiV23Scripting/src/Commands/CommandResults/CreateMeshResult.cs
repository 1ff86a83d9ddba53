/*
 * Result of the create-mesh command; Blocking is filled from GetCreated for IBlocking, and info is
 * not checked for null first.
 */
using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class CreateMeshResult : CommandResult
    {
        public ICollection<IBlocking> Blocking { get; private set; }

        internal CreateMeshResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            Blocking = GetCreated<IBlocking>();
        }
    }
}
