using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Unshares a block edge between blocks through the block modeler (IHexaBlocking.UnshareEdge): the blocks picked
    /// get an edge of their own there. The blocking then refreshes its block entities and block mesh.
    /// </summary>
    public class SplitBlockUnshareEdgeCommand : WindowCommand, ICommand
    {
        private readonly IBlockEdge edge;
        private readonly ICollection<IBlockVolume> blocks;

        public SplitBlockUnshareEdgeCommand(IInteractionWindow window, IBlockEdge edge, ICollection<IBlockVolume> blocks)
            : base(window)
        {
            Argument.IsNotNull("edge", edge);
            this.edge = edge;
            this.blocks = blocks != null ? blocks.ToList() : new List<IBlockVolume>();
        }

        public string Name
        {
            get { return "Split Block Unshare Edge"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IBlocking blocking = edge.IsDeleted ? null : edge.Parent;
            if (blocking == null || blocking.IsDeleted)
                throw CommandException.Create(Name);
            IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
            List<IBlockVolume> targets = blocks.Where(b => b != null && !b.IsDeleted && b.Parent == blocking).ToList();
            if (hexaBlocking == null || hexaBlocking.UnshareEdge(edge, targets) != 0)
                throw CommandException.Create(Name, edge);
            hexaBlocking.AddUndoAction();
            blocking.UpdateBlockEntities();
            hexaBlocking.SetBlockMeshModified();
            hexaBlocking.UpdateBlockMesh();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
