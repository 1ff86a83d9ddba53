using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shapes block edges through the block modeler (per blocking of the edges; all the blockings' edges when all
    /// edges are asked for): an automatic split shapes each edge from its association
    /// (IHexaBlocking.SplitEdgeAutomatic); else a point is added on the segment given (IHexaBlocking.AddEdgePoint),
    /// or the shape point given is moved to or removed at the point. The blockings then refresh their block entities
    /// and block mesh.
    /// </summary>
    public class ModifyBlockEdgeShapeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockEdge> edges;
        private readonly Point3D point;
        private readonly int segment;
        private readonly EdgeShapeOrLinkEdgeMode mode;
        private readonly HexaEdgeCurveType curveType;
        private readonly bool splitEdgeAutomatic;
        private readonly bool allEdges;

        public ModifyBlockEdgeShapeCommand(IInteractionWindow window, ICollection<IBlockEdge> edges, Point3D point, int segment, EdgeShapeOrLinkEdgeMode mode, HexaEdgeCurveType curveType, bool splitEdgeAutomatic, bool allEdges)
            : base(window)
        {
            Argument.IsNotNull("edges", edges);
            this.edges = edges.ToList();
            this.point = point;
            this.segment = segment;
            this.mode = mode;
            this.curveType = curveType;
            this.splitEdgeAutomatic = splitEdgeAutomatic;
            this.allEdges = allEdges;
        }

        public string Name
        {
            get { return "Modify Block Edge Shape"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockEdge> live = edges.Where(e => e != null && !e.IsDeleted && e.Parent != null && !e.Parent.IsDeleted).ToList();
            if (allEdges)
                live = live.Select(e => e.Parent).Distinct().SelectMany(b => b.BlockEdges).Where(e => e != null && !e.IsDeleted).ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            foreach (IGrouping<IBlocking, IBlockEdge> group in live.GroupBy(e => e.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name);
                foreach (IBlockEdge edge in group)
                {
                    if (splitEdgeAutomatic)
                        hexaBlocking.SplitEdgeAutomatic(edge, curveType);
                    else if (mode == EdgeShapeOrLinkEdgeMode.AddPoint)
                        hexaBlocking.AddEdgePoint(edge, Math.Max(0, segment), point, curveType);
                    else
                        BlockingHelper.ModifyBlockEdgeShape(new[] { edge }, point, segment, mode, curveType, false, false);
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
