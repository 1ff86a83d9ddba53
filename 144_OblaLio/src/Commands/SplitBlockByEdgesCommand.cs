using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits a free block through the block modeler: at block edges picked across it
    /// (IHexaBlocking.SplitUnstructBlockByEdges), by blending between the block faces picked
    /// (SplitUnstructBlockBlendFaces), or, blending across loops, between the loop of edges joined to the first edge
    /// picked and the loop of the others (SplitUnstructBlockBlendAcrossLoops). The blocking then refreshes its block
    /// entities and block mesh.
    /// </summary>
    public class SplitBlockByEdgesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockEdge> edges;
        private readonly IBlockVolume block;
        private readonly ICollection<IBlockFace> faces;
        private readonly SplitFreeBlockMethodType method;

        public SplitBlockByEdgesCommand(IInteractionWindow window, ICollection<IBlockEdge> edges, IBlockVolume block, ICollection<IBlockFace> faces, SplitFreeBlockMethodType method)
            : base(window)
        {
            this.edges = edges != null ? edges.ToList() : new List<IBlockEdge>();
            this.block = block;
            this.faces = faces != null ? faces.ToList() : new List<IBlockFace>();
            this.method = method;
        }

        public string Name
        {
            get { return "Split Block By Edges"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IBlocking blocking = block != null && !block.IsDeleted ? block.Parent : null;
            if (blocking == null || blocking.IsDeleted)
                throw CommandException.Create(Name);
            IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
            List<IBlockEdge> liveEdges = edges.Where(e => e != null && !e.IsDeleted && e.Parent == blocking).ToList();
            List<IBlockFace> liveFaces = faces.Where(f => f != null && !f.IsDeleted && f.Parent == blocking).ToList();
            if (hexaBlocking == null || (liveEdges.Count == 0 && liveFaces.Count == 0))
                throw CommandException.Create(Name, block);
            int status;
            if (liveEdges.Count == 0)
                status = hexaBlocking.SplitUnstructBlockBlendFaces(block, liveFaces.ToArray());
            else if (method == SplitFreeBlockMethodType.BlendAcrossLoops)
            {
                List<IBlockEdge> loop = GetLoop(liveEdges);
                status = hexaBlocking.SplitUnstructBlockBlendAcrossLoops(block, loop, liveEdges.Except(loop).ToList());
            }
            else
                status = hexaBlocking.SplitUnstructBlockByEdges(block, liveEdges);
            if (status != 0)
                throw CommandException.Create(Name, block);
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

        /// <summary>
        /// The edges joined, end to end, to the first edge.
        /// </summary>
        private static List<IBlockEdge> GetLoop(List<IBlockEdge> edges)
        {
            var loop = new List<IBlockEdge> { edges[0] };
            bool grown = true;
            while (grown)
            {
                grown = false;
                foreach (IBlockEdge edge in edges.Except(loop).ToList())
                {
                    if (loop.Any(e => e.StartVertex == edge.StartVertex || e.StartVertex == edge.EndVertex || e.EndVertex == edge.StartVertex || e.EndVertex == edge.EndVertex))
                    {
                        loop.Add(edge);
                        grown = true;
                    }
                }
            }
            return loop;
        }
    }
}
