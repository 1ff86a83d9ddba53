using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits blocks by imprinting block edges on block faces through the block modeler: an open chain of edges,
    /// between its two end vertices (IHexaBlocking.SplitUnstructBlockImprintLoop, the vertices snapped to the
    /// geometry), or a closed loop (ImprintLoop). The blocking then refreshes its block entities and block mesh.
    /// </summary>
    public class SplitBlockByImprintCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockEdge> edges;
        private readonly ICollection<IBlockFace> faces;
        private readonly ICollection<IBlockVertex> endVertices;

        public SplitBlockByImprintCommand(IInteractionWindow window, ICollection<IBlockEdge> edges, ICollection<IBlockFace> faces, ICollection<IBlockVertex> endVertices)
            : base(window)
        {
            this.edges = edges != null ? edges.ToList() : new List<IBlockEdge>();
            this.faces = faces != null ? faces.ToList() : new List<IBlockFace>();
            this.endVertices = endVertices != null ? endVertices.ToList() : new List<IBlockVertex>();
        }

        public string Name
        {
            get { return "Split Block By Imprint"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockFace> liveFaces = faces.Where(f => f != null && !f.IsDeleted && f.Parent != null && !f.Parent.IsDeleted).ToList();
            IBlocking blocking = liveFaces.Select(f => f.Parent).FirstOrDefault();
            List<IBlockEdge> liveEdges = edges.Where(e => e != null && !e.IsDeleted && e.Parent == blocking).ToList();
            List<IBlockVertex> ends = endVertices.Where(v => v != null && !v.IsDeleted && v.Parent == blocking).ToList();
            IHexaBlocking hexaBlocking = blocking != null ? blocking.GetHexaBlocking() : null;
            if (hexaBlocking == null || liveEdges.Count == 0 || (ends.Count != 0 && ends.Count != 2))
                throw CommandException.Create(Name);
            int status = ends.Count == 2
                ? hexaBlocking.SplitUnstructBlockImprintLoop(liveFaces, liveEdges, ends[0], ends[1], null, true)
                : hexaBlocking.ImprintLoop(liveEdges, liveFaces, null);
            if (status != 0)
                throw CommandException.Create(Name, liveFaces);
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
