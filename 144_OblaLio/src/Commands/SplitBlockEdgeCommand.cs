using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits blocks at a point on a block edge through the block modeler (IHexaBlocking.SplitEdge): the blocks
    /// picked, or all the blocks at the edge when none are; the new vertices are snapped to the geometry when asked.
    /// The blocking then refreshes its block entities and block mesh.
    /// </summary>
    public class SplitBlockEdgeCommand : WindowCommand, ICommand
    {
        private readonly IBlockEdge edge;
        private readonly ICollection<IBlockVolume> blocks;
        private readonly Point3D position;
        private readonly bool useDistance;
        private readonly bool snapVertices;

        public SplitBlockEdgeCommand(IInteractionWindow window, IBlockEdge edge, ICollection<IBlockVolume> blocks, Point3D position, bool useDistance, bool snapVertices)
            : base(window)
        {
            Argument.IsNotNull("edge", edge);
            this.edge = edge;
            this.blocks = blocks != null ? blocks.ToList() : new List<IBlockVolume>();
            this.position = position;
            this.useDistance = useDistance;
            this.snapVertices = snapVertices;
        }

        public string Name
        {
            get { return "Split Block Edge"; }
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
            if (hexaBlocking == null || hexaBlocking.SplitEdge(edge, targets, position, snapVertices) != 0)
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
