using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Associates block vertices, edges and faces with the picked geometry, or deletes their association
    /// (IHexaBlocking per blocking: a vertex takes the first geometry picked and is snapped to it when asked, an edge
    /// takes the picked curves segment by segment, a face the picked faces); it can also break the picked composite
    /// curves, group the blocking's curves by angle, and refresh the associations to the closest geometry. The
    /// blockings then refresh their block entities and block mesh.
    /// </summary>
    public class AssocBlockingCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> evaluations;
        private readonly bool deleteAssociation;
        private readonly bool decomposeEdges;
        private readonly bool snapVertices;
        private readonly bool updateAssociations;
        private readonly bool groupEdgesByAngle;
        private readonly double angle;

        public AssocBlockingCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, bool deleteAssociation, bool decomposeEdges, bool snapVertices, bool updateAssociations, bool groupEdgesByAngle, double angle)
            : base(window)
        {
            Argument.IsNotNull("evaluations", evaluations);
            this.evaluations = evaluations.ToList();
            this.deleteAssociation = deleteAssociation;
            this.decomposeEdges = decomposeEdges;
            this.snapVertices = snapVertices;
            this.updateAssociations = updateAssociations;
            this.groupEdgesByAngle = groupEdgesByAngle;
            this.angle = angle;
        }

        public string Name
        {
            get { return deleteAssociation ? "Delete Blocking Association" : "Associate Blocking"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEvaluation> live = evaluations.Where(e => e != null && !e.IsDeleted).ToList();
            List<IEvaluation> blockItems = live.Where(e => e is IBlockVertex || e is IBlockEdge || e is IBlockFace).ToList();
            List<IEvaluation> geometry = live.Where(e => !(e is IBlockVertex || e is IBlockEdge || e is IBlockFace || e is IBlockVolume || e is IBlocking)).ToList();
            List<IBlocking> blockings = blockItems.Select(e => BlockingHelper.GetBlocking(new[] { e })).Where(b => b != null && !b.IsDeleted).Distinct().ToList();
            if (blockings.Count == 0 && (groupEdgesByAngle || updateAssociations || decomposeEdges))
                blockings = BlockingHelper.GetBlockings(AmiMeshHelper.GetDocument(Window)).ToList();
            if (blockings.Count == 0 || (blockItems.Count == 0 && !groupEdgesByAngle && !updateAssociations && !decomposeEdges))
                throw CommandException.Create(Name);
            List<INominalEdge> curves = geometry.OfType<INominalEdge>().ToList();
            List<IEvaluation> surfaces = geometry.OfType<INominalFace>().Cast<IEvaluation>().ToList();
            foreach (IBlocking blocking in blockings)
            {
                IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name, blocking);
                if (groupEdgesByAngle && !hexaBlocking.GroupCurvesByAngle(angle))
                    throw CommandException.Create(Name, blocking);
                if (updateAssociations && !hexaBlocking.UpdateBlocking(true, true, true))
                    throw CommandException.Create(Name, blocking);
                if (decomposeEdges && curves.Count > 0)
                {
                    ICollection<INominalEdge> removed = new List<INominalEdge>();
                    if (hexaBlocking.BreakCompositeEdges(curves, ref removed) != 0)
                        throw CommandException.Create(Name, blocking);
                }
                foreach (IEvaluation item in blockItems.Where(e => BlockingHelper.GetBlocking(new[] { e }) == blocking))
                {
                    if (item is IBlockVertex vertex)
                    {
                        if (deleteAssociation)
                            hexaBlocking.ResetVertexDesignAssoc(vertex);
                        else if (geometry.Count > 0)
                        {
                            vertex.AssocDesign = geometry[0];
                            if (snapVertices)
                                vertex.UpdateProjectedLoc();
                        }
                    }
                    else if (item is IBlockEdge edge)
                    {
                        Point3D[] points = edge.SegmentPoints ?? new[] { edge.StartVertex.Position, edge.EndVertex.Position };
                        int[] dimensions = edge.SegmentDimensions ?? new int[points.Length];
                        IEvaluation[] designs = new IEvaluation[points.Length];
                        if (!deleteAssociation && curves.Count > 0)
                        {
                            for (int i = 0; i < designs.Length; i++)
                                designs[i] = curves[Math.Min(i, curves.Count - 1)];
                        }
                        edge.SetEdgeCurveSegments(points, dimensions, designs);
                    }
                    else if (item is IBlockFace face)
                    {
                        if (!hexaBlocking.SetFaceDesignAssoc(face, surfaces, deleteAssociation))
                            throw CommandException.Create(Name, face);
                    }
                }
                hexaBlocking.AddUndoAction();
                blocking.UpdateBlockEntities();
                if (snapVertices)
                    hexaBlocking.UpdateProjectedLocs();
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
