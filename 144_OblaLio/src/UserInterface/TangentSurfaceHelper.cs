using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tangent surfacing: a surface that leaves a face tangent to it and runs to a target (an edge,
    /// a curve or a point). The reference picked as secondary selection (an edge or a sketch curve)
    /// gives the section direction: the chord from its start to its end. Each section of the
    /// surface lies in a plane normal to that direction: an arc that leaves the face's point tangent
    /// to the face and ends at the target; the surface is that arc swept along the direction over
    /// the extent of the face and the target.
    /// </summary>
    public static class TangentSurfaceHelper
    {
        /// <summary>
        /// The section direction and its origin (the start) of the single reference curve of the
        /// secondary selection; false when there is no single edge or sketch curve, or it is closed.
        /// </summary>
        public static bool GetSectionDirection(ICollection<IEvaluation> secondarySelection, out Direction direction, out Point3D origin)
        {
            direction = Direction.DirZ;
            origin = Point3D.Origin;
            IEvaluation single;
            if (secondarySelection == null || !secondarySelection.TryGetSingleMember(out single))
                return false;
            ITrimmedCurve curve = GetReferenceCurve(single);
            if (curve == null)
                return false;
            Vector chord = curve.EndPoint - curve.StartPoint;
            if (Accuracy.LengthIsZero(chord.Magnitude))
                return false;
            direction = chord.Direction;
            origin = curve.StartPoint;
            return true;
        }

        /// <summary>Whether the reference curve meets every one of the faces (false for no faces).</summary>
        public static bool IsAllIntersected(ITrimmedCurve refCurve, IList<INominalFace> faces)
        {
            if (refCurve == null || faces == null || faces.Count == 0)
                return false;
            foreach (INominalFace face in faces)
            {
                var points = face.ModelerFace.IntersectCurve(refCurve);
                if (points == null || points.Count == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The targets of the picked items (the preselected one added): the first face picked with
        /// its point, and the first edge or curve picked with its point (the point under the cursor
        /// when no target point was picked). False without a face, or without a target curve or point.
        /// </summary>
        public static bool GetTargets(ICollection<SelectionPoint> selectionPoints, SelectionPoint preselectionPoint, ICursorRay cursorRay, Direction direction,
            out INominalFace targetFace1, out IBoundedGeometry targetCurve1, out Point3D? targetPoint1, out Point3D? targetPoint2)
        {
            targetFace1 = null;
            targetCurve1 = null;
            targetPoint1 = null;
            targetPoint2 = null;

            var points = new List<SelectionPoint>();
            if (selectionPoints != null)
                points.AddRange(selectionPoints.Where(p => !p.IsEmpty && !p.IsDeleted));
            if (!preselectionPoint.IsEmpty && !preselectionPoint.IsDeleted && !points.Any(p => p.Target == preselectionPoint.Target))
                points.Add(preselectionPoint);

            foreach (SelectionPoint point in points)
            {
                if (targetFace1 == null && point.Target is INominalFace face)
                {
                    targetFace1 = face;
                    targetPoint1 = point.ApproximatePoint ?? FaceGeometry.MidPoint(face.ModelerFace);
                    continue;
                }
                if (targetCurve1 == null)
                {
                    ITrimmedCurve curve = GetReferenceCurve(point.Target);
                    if (curve != null)
                    {
                        targetCurve1 = curve;
                        targetPoint2 = point.ApproximatePoint;
                    }
                }
            }
            if (targetPoint2 == null && cursorRay != null)
                targetPoint2 = cursorRay.Point;
            return targetFace1 != null && (targetCurve1 != null || targetPoint2 != null);
        }

        /// <summary>
        /// The tangent surface of the context's selection (a face and a target, the section direction
        /// from the secondary selection), or null when they do not give one. With preview the body
        /// is made in the scratch partition.
        /// </summary>
        public static ISolidBody MakeTangentSurface(IDesignContext context, ICursorRay cursorRay, bool preview)
        {
            if (context == null)
                return null;
            Direction direction;
            Point3D origin;
            if (!GetSectionDirection(context.SecondarySelection, out direction, out origin))
                return null;
            INominalFace face;
            IBoundedGeometry curve;
            Point3D? point1;
            Point3D? point2;
            if (!GetTargets(context.SelectionPoints, context.PreselectionPoint, cursorRay, direction, out face, out curve, out point1, out point2))
                return null;
            if (preview)
            {
                using (new SetPartition(Partition.Scratch))
                    return MakeTangentSurface(face, point1, curve, point2, direction);
            }
            return MakeTangentSurface(face, point1, curve, point2, direction);
        }

        /// <summary>
        /// The surface leaving face at point1 (its mid point when null) tangent to it and ending at
        /// point2 (the point of curve nearest point1 when null), swept along direction over the
        /// extent of the face and the curve; null when no such surface can be made.
        /// </summary>
        public static ISolidBody MakeTangentSurface(INominalFace face, Point3D? point1, IBoundedGeometry curve, Point3D? point2, Direction direction)
        {
            if (face == null || face.IsDeleted)
                return null;
            IFace modelerFace = face.ModelerFace;
            Point3D start = point1 ?? FaceGeometry.MidPoint(modelerFace);
            Point3D? target = point2;
            var trimmedCurve = curve as ITrimmedCurve;
            if (target == null && trimmedCurve != null)
                target = trimmedCurve.ProjectPointToCurve(start).Point;
            if (target == null)
                return null;

            // The section plane goes through the start, normal to the direction.
            Vector along = Vector.Dot(target.Value - start, (Vector)direction) * (Vector)direction;
            Point3D end = target.Value - along;
            Vector chord = end - start;
            if (Accuracy.LengthIsZero(chord.Magnitude))
                return null;
            Vector tangent = Vector.Cross((Vector)direction, (Vector)FaceGeometry.Normal(modelerFace, start));
            if (Accuracy.LengthIsZero(tangent.Magnitude))
                return null;
            if (Vector.Dot(tangent, chord) < 0)
                tangent = -tangent;
            ITrimmedCurve section = ArcFactory.CreateTangentArc(tangent.Direction, start, end);
            if (section == null)
                return null;

            // The sweep covers the face and the target along the direction.
            var corners = new List<Point3D>(modelerFace.GetBoundingBox(Matrix.Identity).Corners);
            if (curve != null)
                corners.AddRange(curve.GetBoundingBox(Matrix.Identity).Corners);
            else
                corners.Add(target.Value);
            double min = corners.Min(c => Vector.Dot(c - start, (Vector)direction));
            double max = corners.Max(c => Vector.Dot(c - start, (Vector)direction));
            if (Accuracy.LengthIsZero(max - min))
                return null;

            Matrix toStart = Matrix.CreateTranslation((Vector)direction * min);
            ITrimmedCurve startSection = TrimmedCurve.Create(section, toStart);
            ITrimmedCurve trajectory = new LineSegment(start + (Vector)direction * min, start + (Vector)direction * max);
            IModel model = DefaultModeler.Modeler.CreateModel();
            return model.ExtrudeSketch(new List<ITrimmedCurve> { trajectory }, new List<ITrimmedCurve> { startSection });
        }

        /// <summary>The curve of an edge or a sketch curve, else null.</summary>
        private static ITrimmedCurve GetReferenceCurve(IEvaluation evaluation)
        {
            var nominalEdge = evaluation as INominalEdge;
            if (nominalEdge != null && !nominalEdge.IsDeleted)
                return nominalEdge.ModelerEdge;
            var sketchCurve = evaluation as ISketchCurve;
            if (sketchCurve != null && !sketchCurve.IsDeleted)
                return sketchCurve.TrimmedCurve;
            return null;
        }
    }
}
