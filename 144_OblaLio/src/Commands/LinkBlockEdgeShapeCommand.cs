using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Links the shape of a target block edge to the shape of source block edges (the target follows the source's
    /// shape, scaled by the factor), or, with unlink, removes the shape link of the source edges. The block modeler
    /// does it (hexa commands link_shape / unlink_shape on the edges' vertex numbers); the blockings then refresh
    /// their block entities and block mesh.
    /// </summary>
    public class LinkBlockEdgeShapeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockEdge> sourceEdges;
        private readonly IBlockEdge targetEdge;
        private readonly double factor;
        private readonly bool unlink;

        public LinkBlockEdgeShapeCommand(IInteractionWindow window, IBlockEdge sourceEdge, IBlockEdge targetEdge, double factor, bool unlink)
            : this(window, sourceEdge == null ? new List<IBlockEdge>() : new List<IBlockEdge> { sourceEdge }, targetEdge, factor, unlink)
        {
        }

        public LinkBlockEdgeShapeCommand(IInteractionWindow window, ICollection<IBlockEdge> sourceEdges, IBlockEdge targetEdge, double factor, bool unlink)
            : base(window)
        {
            Argument.IsNotNull("sourceEdges", sourceEdges);
            this.sourceEdges = sourceEdges.ToList();
            this.targetEdge = targetEdge;
            this.factor = factor;
            this.unlink = unlink;
        }

        public string Name
        {
            get { return unlink ? "Unlink Block Edge Shape" : "Link Block Edge Shape"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockEdge> live = sourceEdges.Where(IsLive).ToList();
            if (live.Count == 0 || (!unlink && !IsLive(targetEdge)))
                throw CommandException.Create(Name);

            var changed = new List<IBlocking>();
            foreach (IBlockEdge edge in live)
            {
                IBlocking blocking = unlink ? edge.Parent : targetEdge.Parent;
                IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                if (hexaBlocking == null || hexaBlocking.GetIcemHexaBlocking() == null)
                    throw CommandException.Create(Name);
                string command = unlink
                    ? string.Format(CultureInfo.InvariantCulture, "unlink_shape {0} {1}", edge.StartVertex.HexaNumber, edge.Mid1VertexNumber)
                    : string.Format(CultureInfo.InvariantCulture, "link_shape {0} {1} {2} {3} factor {4}",
                        edge.StartVertex.HexaNumber, edge.Mid1VertexNumber, targetEdge.StartVertex.HexaNumber, targetEdge.Mid1VertexNumber, factor);
                int status = 0;
                hexaBlocking.GetIcemHexaBlocking().ProcessHexaCommand(command, ref status);
                if (status != 0)
                    throw CommandException.Create(Name);
                if (!changed.Contains(blocking))
                    changed.Add(blocking);
            }

            foreach (IBlocking blocking in changed)
            {
                IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                hexaBlocking.AddUndoAction();
                blocking.UpdateBlockEntities();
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

        private static bool IsLive(IBlockEdge edge)
        {
            return edge != null && !edge.IsDeleted && edge.Parent != null && !edge.Parent.IsDeleted;
        }
    }
}
