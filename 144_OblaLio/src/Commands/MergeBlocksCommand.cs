using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Merges block volumes of one blocking into one (IHexaBlocking.MergeBlocks): swept blocks merge as swept blocks,
    /// sheet blocks as sheets, all others as mapped blocks; the blockings then refresh their block entities and block
    /// mesh.
    /// </summary>
    public class MergeBlocksCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockVolume> volumes;

        public MergeBlocksCommand(IInteractionWindow window, ICollection<IBlockVolume> volumes)
            : base(window)
        {
            Argument.IsNotNull("volumes", volumes);
            this.volumes = volumes.ToList();
        }

        public string Name
        {
            get { return "Merge Blocks"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockVolume> live = volumes.Where(e => e != null && !e.IsDeleted && e.Parent != null && !e.Parent.IsDeleted).ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            foreach (IGrouping<IBlocking, IBlockVolume> group in live.GroupBy(e => e.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                if (hexaBlocking == null || hexaBlocking.MergeBlocks(group.ToList(), GetMergeType(group.First()), false) != 0)
                    throw CommandException.Create(Name);
                hexaBlocking.AddUndoAction();
                group.Key.UpdateBlockEntities();
                hexaBlocking.SetBlockMeshModified();
                hexaBlocking.UpdateBlockMesh();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The kind of merge the block modeler makes of a block: a swept block merges as swept, a sheet
        /// block as a sheet, any other as a mapped block.
        /// </summary>
        private static HexaBlockType GetMergeType(IBlockVolume volume)
        {
            if (volume.Sheet)
                return HexaBlockType.Sheet;
            return volume.HexaBlockType == HexaBlockType.SweptBlock ? HexaBlockType.Sweep : HexaBlockType.Block;
        }
    }
}
