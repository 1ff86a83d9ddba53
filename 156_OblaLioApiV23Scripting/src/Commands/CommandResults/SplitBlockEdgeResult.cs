/*
 * Result of the split-block-edge command; Blocking comes from GetModified, so it holds the
 * blockings the split changed rather than new ones.
 */
using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class SplitBlockEdgeResult : CommandResult
    {
        public ICollection<IBlocking> Blocking { get; private set; }

        internal SplitBlockEdgeResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            Blocking = GetModified<IBlocking>();
        }
    }
}
