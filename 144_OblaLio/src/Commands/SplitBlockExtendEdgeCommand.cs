using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits blocks by extending a block edge across them through the block modeler (IHexaBlocking.ExtendSplit); the
    /// new vertices are snapped to the geometry when asked. The blocking then refreshes its block entities and block
    /// mesh.
    /// </summary>
    public class SplitBlockExtendEdgeCommand : WindowCommand, ICommand
    {
        private readonly IBlockEdge edge;
        private readonly ICollection<IBlockVolume> blocks;
        private readonly bool snapVertices;

        public SplitBlockExtendEdgeCommand(IInteractionWindow window, IBlockEdge edge, ICollection<IBlockVolume> blocks, bool snapVertices)
            : base(window)
        {
            Argument.IsNotNull("edge", edge);
            this.edge = edge;
            this.blocks = blocks != null ? blocks.ToList() : new List<IBlockVolume>();
            this.snapVertices = snapVertices;
        }

        public string Name
        {
            get { return "Split Block Extend Edge"; }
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
            if (hexaBlocking == null || hexaBlocking.ExtendSplit(edge, targets, snapVertices) != 0)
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
