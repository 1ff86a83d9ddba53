using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the mesh parameters of block edges (IHexaBlocking.SetEdgeMeshParams, per blocking of the edges): size or
    /// number of divisions, behavior, bias, spacings and growth rates, copied to the parallel edges when asked, and
    /// taken from (or linked to) a source edge when one is given. The blockings then refresh their block entities and
    /// block mesh.
    /// </summary>
    public class BlockEdgeMeshParamsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockEdge> edges;
        private readonly SizeControlInputs inputs;
        private readonly bool copyToParallelEdges;
        private readonly IBlockEdge sourceEdge;
        private readonly int linkSourceBlockEdge;

        public BlockEdgeMeshParamsCommand(IInteractionWindow window, ICollection<IBlockEdge> edges, SizeControlInputs inputs, bool copyToParallelEdges, IBlockEdge sourceEdge, int linkSourceBlockEdge)
            : base(window)
        {
            Argument.IsNotNull("edges", edges);
            this.edges = edges.ToList();
            this.inputs = inputs;
            this.copyToParallelEdges = copyToParallelEdges;
            this.sourceEdge = sourceEdge;
            this.linkSourceBlockEdge = linkSourceBlockEdge;
        }

        public string Name
        {
            get { return "Block Edge Mesh Parameters"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockEdge> live = edges.Where(e => e != null && !e.IsDeleted && e.Parent != null && !e.Parent.IsDeleted).ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            IBlockEdge source = sourceEdge != null && !sourceEdge.IsDeleted ? sourceEdge : null;
            foreach (IGrouping<IBlocking, IBlockEdge> group in live.GroupBy(e => e.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name);
                foreach (IBlockEdge edge in group)
                {
                    if (!hexaBlocking.SetEdgeMeshParams(edge, inputs.SizeMode, inputs.ElementSize ?? 0, inputs.NumberDivision, inputs.Behavior, inputs.Bias, inputs.BiasOption,
                            inputs.BiasFactor, inputs.BiasGrowthRate, inputs.LeftSpacing, inputs.RightSpacing, inputs.LeftGrowthRate, inputs.RightGrowthRate,
                            copyToParallelEdges, source != null && source.Parent == group.Key ? source : null, linkSourceBlockEdge))
                        throw CommandException.Create(Name, edge);
                }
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
    }
}
