using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    public static class SheetMetalBendHelper
    {
        /// <summary>
        /// True when a face of the bend lies on a cone, or on a modeler surface that is conical.
        /// A conical bend is also a cylindrical one, so callers test this first.
        /// </summary>
        public static bool IsConical(ISheetMetalJunction junction)
        {
            if (junction == null)
                return false;
            foreach (INominalFace face in junction.Faces)
            {
                if (face.IsDeleted)
                    continue;
                if (face.ModelerFace.SurfaceType == SurfaceType.Cone || SheetMetalGeometry.IsConicalModelerSurface(face.ModelerFace))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The two bend faces (the inner and the outer one) of a bend junction of the sheet metal
        /// part: the faces of the junction whose surface can be unfolded (cylinder or cone).
        /// False unless there are exactly two.
        /// </summary>
        public static bool TryGetBendFaces(ISheetMetalBehavior behavior, ISheetMetalJunction junction, out INominalFace bendFace1, out INominalFace bendFace2)
        {
            bendFace1 = null;
            bendFace2 = null;
            if (behavior == null || junction == null || junction.Type != SheetMetalJunctionType.Bend)
                return false;
            List<INominalFace> bendFaces = new List<INominalFace>();
            foreach (INominalFace face in junction.Faces)
            {
                if (!face.IsDeleted && SheetMetalGeometry.IsUnfoldableSurface(face.ModelerFace))
                    bendFaces.Add(face);
            }
            return CollectionHelper.TryGetMembers(bendFaces, out bendFace1, out bendFace2);
        }
        /// <summary>
        /// The axis line of a flattened bend face of the flat pattern: the line the unfold cached for
        /// it, else the one computed from its first folded face. Null when neither is there.
        /// </summary>
        public static ITrimmedCurve GetBendAxisLine(ISheetMetalUnfoldInfo unfoldInfo, INominalFace unfoldedFace)
        {
            if (unfoldInfo == null || unfoldedFace == null)
                return null;
            if (unfoldInfo.CachedBendLines.TryGetValue(unfoldedFace, out var cached) && cached.Third != null)
                return cached.Third;
            foreach (INominalFace foldedFace in unfoldInfo.GetFoldedNominalFaces(unfoldedFace))
                return ComputeBendAxisLine(foldedFace, unfoldedFace);
            return null;
        }

        /// <summary>
        /// The axis line of a bend in the flat pattern: the mid line of the flattened bend strip
        /// <paramref name="unfoldedFace"/>, halfway between its longest straight edge and the straight
        /// edge parallel to it farthest away (the strip's two bend lines). Null when
        /// <paramref name="foldedFace"/> is not an unfoldable bend face or the strip has no such edges.
        /// </summary>
        public static ITrimmedCurve ComputeBendAxisLine(INominalFace foldedFace, INominalFace unfoldedFace)
        {
            if (foldedFace == null || unfoldedFace == null || !SheetMetalGeometry.IsUnfoldableSurface(foldedFace.ModelerFace))
                return null;
            OblaLio.Modeler.IEdge first = null;
            foreach (INominalEdge edge in unfoldedFace.Edges)
            {
                if (edge.ModelerEdge.Curve is Line && (first == null || edge.ModelerEdge.Length > first.Length))
                    first = edge.ModelerEdge;
            }
            if (first == null)
                return null;
            Direction along = ((Line)first.Curve).Direction;
            Vector offset = Vector.Zero;
            foreach (INominalEdge edge in unfoldedFace.Edges)
            {
                Line line = edge.ModelerEdge.Curve as Line;
                if (line == null || !line.Direction.IsParallelTo(along))
                    continue;
                Vector toEdge = edge.ModelerEdge.StartPoint - first.StartPoint;
                Vector across = toEdge - Vector.Dot(toEdge, along) * (Vector)along;
                if (across.Magnitude > offset.Magnitude)
                    offset = across;
            }
            if (Accuracy.LengthIsZero(offset.Magnitude))
                return null;
            return LineSegment.Create(first.StartPoint + offset / 2, first.EndPoint + offset / 2);
        }
    }
}
