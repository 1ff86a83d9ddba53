/*
 * Result of the create-block-material command; it runs two GetCreated queries on the same command
 * info, one for block materials and one for block volumes, and keeps them as separate collections.
 */
using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class CreateBlockMaterialResult : CommandResult
    {
        public ICollection<IBlockMaterial> CreatedMaterial { get; private set; }
        public ICollection<IBlockVolume> Blocks { get; private set; }

        internal CreateBlockMaterialResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            CreatedMaterial = GetCreated<IBlockMaterial>();
            Blocks = GetCreated<IBlockVolume>();
        }
    }
}
