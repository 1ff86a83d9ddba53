using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns the value a ruler dimension is set to into the distance a command moves its selection:
    /// the ruler measures from the reference object to the selection, and the distance returned is
    /// the one that makes the ruler read the given value. Null when nothing can be measured.
    /// </summary>
    public static class TransformDistanceFromRulerDimension
    {
        /// <summary>
        /// The command whose ruler dimension is set. Extrude is 2, the number the point extrusion
        /// passes.
        /// </summary>
        public enum TransformCommandType
        {
            Move = 0,
            Pull = 1,
            Extrude = 2,
            ExtrudeEdgeCommand = 3,
            OffsetFaces = 4,
            OffsetEdge = 5,
            OffsetEdges = 6,
            Thicken = 7,
            PullCurvePoint = 8,
            MoveImprintEdges = 9,
            MoveEdgeImprintEdges = 10
        }

        /// <summary>
        /// The same distance for a move (the V23 transform script generator's form).
        /// </summary>
        public static double? GetDistance(Point3D origin, IEvaluation reference, double dimension, Direction direction)
        {
            return GetDistance(origin, reference, dimension, direction, TransformCommandType.Move);
        }

        /// <summary>
        /// The distance to move the point along the direction so that its distance to the reference,
        /// measured along the direction, is the dimension; the point stays on its side.
        /// </summary>
        public static double? GetDistance(Point3D origin, IEvaluation reference, double dimension, Direction direction, TransformCommandType commandType)
        {
            var spatial = reference as ISpatial;
            if (spatial == null)
            {
                return null;
            }

            return DistanceAlong(origin - spatial.ProjectPoint(origin), dimension, direction);
        }

        /// <summary>
        /// The distance to move the selection along the direction so that the ruler between the
        /// selection's nearest point and the reference, measured along the direction, reads the dimension.
        /// </summary>
        public static double? GetDistance(IEnumerable<IEvaluation> selection, IEvaluation reference, double dimension, Direction direction, TransformCommandType commandType)
        {
            Point3D selectionPoint, referencePoint;
            double distance;
            if (!TryGetClosestPoints(selection, reference, out selectionPoint, out referencePoint, out distance))
            {
                return null;
            }

            return DistanceAlong(selectionPoint - referencePoint, dimension, direction);
        }

        /// <summary>
        /// The distance to move the selection away from the reference so that the shortest distance
        /// between them is the dimension.
        /// </summary>
        public static double? GetDistance(IEnumerable<IEvaluation> selection, IEvaluation reference, double dimension, TransformCommandType commandType)
        {
            Point3D selectionPoint, referencePoint;
            double distance;
            if (!TryGetClosestPoints(selection, reference, out selectionPoint, out referencePoint, out distance))
            {
                return null;
            }

            return dimension - distance;
        }

        /// <summary>
        /// As the form without a direction, with the secondary selection (that moves with the
        /// selection) measured as part of it.
        /// </summary>
        public static double? GetDistance(IEnumerable<IEvaluation> selection, IEnumerable<IEvaluation> secondarySelection, IEvaluation reference, double dimension, TransformCommandType commandType)
        {
            var all = (selection ?? Enumerable.Empty<IEvaluation>()).Concat(secondarySelection ?? Enumerable.Empty<IEvaluation>());
            return GetDistance(all, reference, dimension, commandType);
        }

        /// <summary>The form along a direction for a dimension that may be unset (null then).</summary>
        public static double? GetDistance(IEnumerable<IEvaluation> selection, IEvaluation reference, double? dimension, Direction direction, TransformCommandType commandType)
        {
            return dimension.HasValue ? GetDistance(selection, reference, dimension.Value, direction, commandType) : null;
        }

        /// <summary>The form without a direction for a dimension that may be unset (null then).</summary>
        public static double? GetDistance(IEnumerable<IEvaluation> selection, IEvaluation reference, double? dimension, TransformCommandType commandType)
        {
            return dimension.HasValue ? GetDistance(selection, reference, dimension.Value, commandType) : null;
        }

        /// <summary>The form with a secondary selection for a dimension that may be unset (null then).</summary>
        public static double? GetDistance(IEnumerable<IEvaluation> selection, IEnumerable<IEvaluation> secondarySelection, IEvaluation reference, double? dimension,
            TransformCommandType commandType)
        {
            return dimension.HasValue ? GetDistance(selection, secondarySelection, reference, dimension.Value, commandType) : null;
        }

        /// <summary>
        /// The offset that gives the first round face of the selection the radius.
        /// </summary>
        public static double? GetDistanceFromRadius(IEnumerable<IEvaluation> selection, double radius)
        {
            if (selection == null)
            {
                return null;
            }

            foreach (var face in selection.OfType<IDesignFace>())
            {
                var round = face.ModelerFace == null ? null : face.ModelerFace.Geometry as IHasRadius;
                if (round != null)
                {
                    return radius - round.Radius;
                }
            }

            return null;
        }

        private static double DistanceAlong(Vector fromReference, double dimension, Direction direction)
        {
            double current = Vector.Dot(fromReference, direction);
            double side = current < 0 ? -1 : 1;
            return side * dimension - current;
        }

        private static bool TryGetClosestPoints(IEnumerable<IEvaluation> selection, IEvaluation reference, out Point3D selectionPoint, out Point3D referencePoint, out double distance)
        {
            selectionPoint = referencePoint = default(Point3D);
            distance = double.MaxValue;
            if (selection == null || reference == null)
            {
                return false;
            }

            bool found = false;
            foreach (var item in selection)
            {
                var measure = item == null ? null : MinDistanceBetweenObjectsDerivedValue.Create(item, reference);
                Point3D start, end;
                double value;
                if (measure != null && measure.TryGetDistance(item.Context, out start, out end, out value) && value < distance)
                {
                    selectionPoint = start;
                    referencePoint = end;
                    distance = value;
                    found = true;
                }
            }

            return found;
        }
    }
}
