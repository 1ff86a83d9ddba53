using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Nominal;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Cuts (rips) sheet faces along curves: each sheet face is split by the curves lying on it,
    /// and each new edge between two faces becomes a rip junction. Where a cut ends at a corner of
    /// the sheet on a bend, the bends there take the given bend relief type and the corner gets a
    /// corner relief of the user's default type (2D when asked).
    /// </summary>
    public class CutSheetMetalFaceCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<ITrimmedCurve> curves;
        private readonly SheetMetalBendReliefType bendReliefType;
        private readonly bool create2DCorners;
        private readonly List<ISheetMetalJunction> createdJunctions = new List<ISheetMetalJunction>();

        public CutSheetMetalFaceCommand(IInteractionWindow window, ICollection<INominalFace> faces, ICollection<ITrimmedCurve> curves, SheetMetalBendReliefType bendReliefType, bool create2DCorners)
        {
            Argument.IsNotNull("faces", faces);
            Argument.IsNotNull("curves", curves);
            this.window = window;
            this.faces = faces;
            this.curves = curves;
            this.bendReliefType = bendReliefType;
            this.create2DCorners = create2DCorners;
        }

        /// <summary>
        /// The rip junctions the cut made.
        /// </summary>
        public ICollection<ISheetMetalJunction> CreatedJunctions
        {
            get { return createdJunctions; }
        }

        /// <summary>
        /// True when the edge is a live edge of a sheet metal part with a sheet face on it (those
        /// faces are the target faces). A cut across the sheet (<paramref name="isCutting"/>) starts
        /// from an edge of the sheet's side, so the edge must also have a face that is no sheet face.
        /// </summary>
        public static bool IsValidSheetEdgeForCutting(INominalEdge edge, bool isCutting, out ICollection<INominalFace> targetFaces)
        {
            targetFaces = new List<INominalFace>();
            if (edge == null || edge.IsDeleted || SheetMetalBehavior.GetBehavior(edge) == null)
                return false;
            ICollection<INominalFace> edgeFaces = edge.Faces;
            foreach (INominalFace face in edgeFaces)
            {
                if (face.IsSheetFace())
                    targetFaces.Add(face);
            }
            if (targetFaces.Count == 0)
                return false;
            return !isCutting || targetFaces.Count < edgeFaces.Count;
        }

        /// <summary>
        /// As <see cref="IsValidSheetEdgeForCutting"/>, for the edge the point lies on.
        /// </summary>
        public static bool IsValidSheetEdgePointForCutting(IEdgePoint edgePoint, bool isCutting, out ICollection<INominalFace> targetFaces)
        {
            targetFaces = new List<INominalFace>();
            if (edgePoint == null || edgePoint.IsDeleted)
                return false;
            return IsValidSheetEdgeForCutting(edgePoint.Parent as INominalEdge, isCutting, out targetFaces);
        }

        public string Name
        {
            get { return "Cut Sheet Metal Face"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            createdJunctions.Clear();
            List<INominalEdge> cutEdges = new List<INominalEdge>();
            foreach (INominalFace face in faces)
            {
                if (face == null || face.IsDeleted || !face.IsSheetFace())
                    continue;
                ICollection<ITrimmedCurve> curvesOnFace = SplitFaceHelper.GetTrimmedCurvesOnFace(face, curves);
                if (curvesOnFace.Count == 0)
                    continue;
                ICollection<INominalFace> resultFaces;
                ICollection<INominalEdge> splitEdges;
                SplitFaceHelper.SplitFaceWithCurves(face, curvesOnFace, null, out resultFaces, out splitEdges);
                foreach (INominalEdge edge in splitEdges)
                {
                    if (edge != null && !edge.IsDeleted && !cutEdges.Contains(edge))
                        cutEdges.Add(edge);
                }
            }

            foreach (INominalEdge edge in cutEdges)
            {
                if (edge.IsDeleted || edge.Faces.Count != 2)
                    continue;
                IPart parent = edge.GetParent<IPart>();
                if (parent == null)
                    continue;
                ISheetMetalJunction junction = SheetMetalJunction.Create(parent, edge, edge, edge.Faces, SheetMetalJunctionType.Rip, 0.0, null);
                if (junction != null)
                    createdJunctions.Add(junction);
            }
            if (createdJunctions.Count == 0)
                throw CommandException.Create(Name);

            ApplyReliefs(cutEdges);
        }

        /// <summary>
        /// At each end of a cut edge that is a corner of the sheet on a bend: the bends' reliefs
        /// take the bend relief type, and the corner gets a corner relief of the default type.
        /// </summary>
        private void ApplyReliefs(ICollection<INominalEdge> cutEdges)
        {
            SheetMetalCornerReliefType cornerReliefType = SheetMetalHelper.ConvertCornerReliefEnumFromSettings(UserSettings.Default.SheetMetalSettings.DefaultCornerReliefType);
            foreach (INominalEdge edge in cutEdges)
            {
                if (edge.IsDeleted)
                    continue;
                foreach (IEdgePoint point in edge.GetEndPoints())
                {
                    if (point == null || point.IsDeleted)
                        continue;
                    ICollection<INominalFace> cornerFaces = SheetMetalCornerGeometry.GetCornerFaces(point);
                    ICollection<ISheetMetalJunction> bends = SheetMetalCornerGeometry.GetCornerBends(cornerFaces);
                    if (bends.Count == 0)
                        continue;
                    foreach (ISheetMetalJunction bend in bends)
                    {
                        foreach (ISheetMetalBendRelief relief in bend.BendReliefs)
                        {
                            if (!relief.IsDeleted && relief.Type != bendReliefType)
                                relief.Type = bendReliefType;
                        }
                    }
                    IPart parent = edge.GetParent<IPart>();
                    SheetMetalCornerReliefInfo info = new SheetMetalCornerReliefInfo(cornerReliefType, SheetMetalReliefReferenceType.Corner);
                    SheetMetalCornerRelief.Create(parent, SheetMetalScalingOptions.None, info, cornerFaces, create2DCorners);
                }
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
