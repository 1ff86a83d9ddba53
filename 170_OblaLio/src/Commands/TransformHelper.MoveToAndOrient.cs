using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Helpers of the move tool's up-to, orient and anchor moves, and of the chamfer's axis.
    /// </summary>
    public static partial class TransformHelper
    {
        /// <summary>
        /// The point a move up to the object goes to: the object's own point (a vertex, a point
        /// curve, a circle's centre...), else the point of the object nearest the origin; null for
        /// an object with neither.
        /// </summary>
        public static Point3D? GetMoveToPoint(object target, Point3D origin)
        {
            var eval = target as IEvaluation;
            if (eval != null)
            {
                Point3D? point = PlaneFactory.GetPointFromObject(eval);
                if (point.HasValue)
                    return point;
            }
            var spatial = target as ISpatial;
            if (spatial != null)
                return spatial.ProjectPoint(origin);
            return null;
        }

        /// <summary>
        /// The direction from the point to the object (to its move-to point); null when there is
        /// none or the object lies at the point. objectDirection is the object's own direction
        /// (its axis, or its normal) where it has one.
        /// </summary>
        public static Direction? TryGetDirectionToObject(object target, Point3D point, out Direction? objectDirection)
        {
            Point3D? ignored;
            objectDirection = GetDirectionFromObject(target, out ignored);
            Point3D? toPoint = GetMoveToPoint(target, point);
            if (!toPoint.HasValue)
                return null;
            Vector toTarget = toPoint.Value - point;
            if (Accuracy.LengthIsZero(toTarget.Magnitude))
                return null;
            return toTarget.Direction;
        }

        /// <summary>
        /// The piece of the secondary selection a move is anchored to (the anchored component is
        /// the one holding it): its first live object with bounds; null for none.
        /// </summary>
        public static IBounded GetAnchoredComponentPiece(IEnumerable<IEvaluation> secondarySelection)
        {
            if (secondarySelection == null)
                return null;
            return secondarySelection.Where(e => e != null && !e.IsDeleted).OfType<IBounded>().FirstOrDefault();
        }

        /// <summary>
        /// Where a drag of an annotation from the picked point goes: the point on the annotation's
        /// plane (the plane of its frame). False for an annotation without a frame.
        /// </summary>
        public static bool TryGetDragLocationOnAnnotation(Point3D point, IAnnotation annotation, out Point3D location)
        {
            location = point;
            if (annotation == null || annotation.IsDeleted || annotation.Frame == null)
                return false;
            IFrame frame = annotation.Frame;
            location = point - Vector.Dot(point - frame.Origin, frame.DirZ.UnitVector) * frame.DirZ.UnitVector;
            return true;
        }

        /// <summary>
        /// The move along the track line that brings its origin as near the object as the line
        /// allows: onto a plane the line crosses, to the nearest point of a line or axis, or
        /// level with the object's move-to point. Null when there is none (an object without a
        /// point, a plane or line parallel to the track).
        /// </summary>
        public static Matrix GetClosestApproachMatrix(object target, ILine trackLine)
        {
            if (target == null || trackLine == null)
                return null;
            var eval = target as IEvaluation;
            if (eval != null)
            {
                ILine axis = LineFactory.GetAxisFromObject(eval);
                if (axis != null)
                {
                    double b = Vector.Dot(trackLine.Direction.UnitVector, axis.Direction.UnitVector);
                    double denominator = 1 - b * b;
                    if (Accuracy.LengthIsZero(denominator))
                        return null;
                    Vector w = trackLine.Origin - axis.Origin;
                    double d = Vector.Dot(trackLine.Direction.UnitVector, w);
                    double e = Vector.Dot(axis.Direction.UnitVector, w);
                    return Along(trackLine, (b * e - d) / denominator);
                }
                IPlane plane = PlaneFactory.GetPlaneFromObject(eval);
                if (plane != null && PlaneFactory.GetPointFromObject(eval) == null)
                {
                    double across = Vector.Dot(trackLine.Direction.UnitVector, plane.Frame.DirZ.UnitVector);
                    if (Accuracy.LengthIsZero(across))
                        return null;
                    return Along(trackLine, Vector.Dot(plane.Frame.Origin - trackLine.Origin, plane.Frame.DirZ.UnitVector) / across);
                }
            }
            Point3D? point = GetMoveToPoint(target, trackLine.Origin);
            if (!point.HasValue)
                return null;
            return GetClosestApproachMatrix(point.Value, trackLine);
        }

        /// <summary>The move along the track line that brings its origin level with the point.</summary>
        public static Matrix GetClosestApproachMatrix(Point3D point, ILine trackLine)
        {
            if (trackLine == null)
                return null;
            return Along(trackLine, Vector.Dot(point - trackLine.Origin, trackLine.Direction.UnitVector));
        }

        /// <summary>
        /// The direction of a chamfer's axis at the location on the edge: in the face on the
        /// chosen side of the edge (left: the face the edge runs forwards round), square to the
        /// edge, pointing into that face.
        /// </summary>
        public static Direction CalculateAxisDirection(INominalEdge nomEdge, bool left, Point3D location)
        {
            if (nomEdge == null || nomEdge.IsDeleted)
                return Direction.Zero;
            IEdge edge = ((IDesignEdge)Occurrence.GetMaster(nomEdge)).ModelerEdge;
            Matrix fromMaster = TransformOcc.GetTransformFromMaster(nomEdge);
            ICurveEvaluation onEdge = edge.ProjectPoint(fromMaster.Inverse * location);
            IFin fin = edge.Fins.FirstOrDefault(f => f.IsReversed != left) ?? edge.Fins.FirstOrDefault();
            if (onEdge == null || fin == null)
                return Direction.Zero;
            Direction normal = FaceGeometry.Normal(fin.Face, onEdge.Point);
            Direction along = fin.IsReversed ? -onEdge.Tangent : onEdge.Tangent;
            Vector into = Vector.Cross(normal.UnitVector, along.UnitVector);
            if (Accuracy.LengthIsZero(into.Magnitude))
                return Direction.Zero;
            return fromMaster * into.Direction;
        }

        /// <summary>
        /// Whether the selection of the window's active context (and the object, when given) all
        /// lie on one constraint sketch (one datum): each is that sketch, one of its curves or one
        /// of its datums. False for an empty selection or anything on no such sketch.
        /// </summary>
        public static bool AllSelectionsOnSameDCMDatum(IInteractionWindow window, object obj = null)
        {
            if (window == null)
                return false;
            IInteractionContext context = window.RootContext.ActiveContext ?? window.RootContext;
            var items = new List<IEvaluation>(context.Selection);
            if (obj is IEvaluation)
                items.Add((IEvaluation)obj);
            if (items.Count == 0)
                return false;
            IDCMSketchCurveContainer first = GetDCMSketch(items[0]);
            return first != null && items.All(e => GetDCMSketch(e) == first);
        }

        /// <summary>
        /// The direction the handle turns to, to face the object: the object's own direction (its
        /// axis, or its normal), the way nearer the handle's; else the direction from the origin to
        /// the object's move-to point. Zero when there is none.
        /// </summary>
        public static Direction GetOrientToDirection(object target, Point3D origin, Direction handleDirection)
        {
            Point3D? ignored;
            Direction? own = GetDirectionFromObject(target, out ignored);
            if (own.HasValue && !own.Value.IsZero)
                return Vector.Dot(own.Value.UnitVector, handleDirection.UnitVector) < 0 ? -own.Value : own.Value;
            Point3D? point = GetMoveToPoint(target, origin);
            if (point.HasValue && !Accuracy.LengthIsZero((point.Value - origin).Magnitude))
                return (point.Value - origin).Direction;
            return Direction.Zero;
        }

        private static Matrix Along(ILine line, double distance)
        {
            return Matrix.CreateTranslation(distance * line.Direction.UnitVector);
        }

        /// <summary>The constraint sketch the object is, lies on, or holds the datum of; null for none.</summary>
        private static IDCMSketchCurveContainer GetDCMSketch(IEvaluation item)
        {
            if (item == null)
                return null;
            ISketchCurve curve = item.GetParentOrSelf<ISketchCurve>();
            return item as IDCMSketchCurveContainer
                ?? (curve != null ? curve.Parent as IDCMSketchCurveContainer : null)
                ?? ((item as IDatumBase) != null ? item.Parent as IDCMSketchCurveContainer : null);
        }
    }
}
