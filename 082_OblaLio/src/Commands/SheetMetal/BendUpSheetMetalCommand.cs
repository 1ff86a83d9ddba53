using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Bends the walls of a folded sheet metal part up along lines on them.
    /// </summary>
    public class BendUpSheetMetalCommand
    {
        /// <summary>
        /// Which way a bend line folds its wall: not at all, up, or on both sides of the line (its
        /// material taken from the near or the far side), or outset on the near side.
        /// </summary>
        public enum BendDirection
        {
            None,
            Up,
            BothNearSide,
            BothFarSide,
            OutsetNear
        }

        /// <summary>
        /// One line to bend along: on a face, as a curve or a segment that splits it, with its
        /// direction and the object of the user interface that shows it.
        /// </summary>
        public struct BendLine
        {
            public INominalFace Face;
            public ITrimmedCurve TrimmedCurve;
            public ISegment SplitSegment;
            public BendDirection Direction;
            public object BendUiObj;
        }

        /// <summary>
        /// The length of the flat stretch a bend of the specification takes: its bend allowance
        /// override, else the bend allowance of the sheet's behavior (k-factor or bend table) for the
        /// angle, inner radius and vee die width.
        /// </summary>
        public static bool TryGetFlattenedBendWidth(ISheetMetalBehavior behavior, BendSpecification bendSpecification, out double width)
        {
            width = 0;
            if (behavior == null || bendSpecification == null)
                return false;
            if (bendSpecification.BendAllowanceOverride != null)
            {
                width = bendSpecification.BendAllowanceOverride.Value;
                return true;
            }
            double bendDeduction;
            return SheetMetalBendGeometry.ComputeBendAllowance(behavior, bendSpecification.Angle, bendSpecification.VeeDieWidth, bendSpecification.InnerRadius, behavior.Thickness, out width, out bendDeduction);
        }

        /// <summary>
        /// True when the curve lies along an edge of the face: its start, middle and end points all
        /// lie on one edge of it.
        /// </summary>
        public static bool AreCoincidentWithEdgeOfFace(ITrimmedCurve curve, IFace face)
        {
            if (curve == null || face == null)
                return false;
            foreach (IEdge edge in face.Edges)
            {
                if (edge.ContainsPoint(curve.StartPoint) && edge.ContainsPoint(curve.MidPoint) && edge.ContainsPoint(curve.EndPoint))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True for a straight edge imprinted on a wall: a smooth edge between two planar walls
        /// (so of the same plane), that splits one wall into two.
        /// </summary>
        public static bool IsValidImprintedEdgeForFolding(INominalEdge edge)
        {
            if (edge == null || edge.IsDeleted || edge.ModelerEdge == null || !edge.ModelerEdge.IsGeometry<ILine>() || !edge.ModelerEdge.IsSmooth)
                return false;
            IPart part = edge.GetParent<IPart>();
            if (part == null || !part.IsFoldedSheetMetalPart() || edge.Faces.Count != 2)
                return false;
            foreach (INominalFace face in edge.Faces)
            {
                if (!SheetMetalHelper.IsWallFace(face, part))
                    return false;
            }
            return true;
        }
    }
}
