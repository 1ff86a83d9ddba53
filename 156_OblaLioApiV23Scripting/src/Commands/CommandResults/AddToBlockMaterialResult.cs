/*
 * Result of the add-to-block-material command: it passes the success flag and command info to
 * CommandResult and exposes read-only block material and block volume collections.
 */
using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class AddToBlockMaterialResult : CommandResult
    {
        public ICollection<IBlockMaterial> BlockMaterial { get; private set; }
        public ICollection<IBlockVolume> Blocks { get; private set; }

        internal AddToBlockMaterialResult( bool success, ICommandInfo info )
            : base( success, info )
        {}
    }
}
