using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// What the pull tool's scale and the Scale scripts scale and about what: the objects of a
    /// selection that can be scaled, and the anchor point (with a direction for a scale along one
    /// direction) the secondary picks give.
    /// </summary>
    public static class PullScaleHelper
    {
        /// <summary>
        /// The anchor point: the first of the origin picks that gives a point (a vertex, a point, a
        /// coordinate system...), else null. direction is that of the first direction pick that has
        /// one (a line, an axis, an edge, a planar face), else null (a uniform scale).
        /// </summary>
        public static Point3D? TryGetScaleAnchorPoint(IEnumerable<IEvaluation> originEvals, IEnumerable<IEvaluation> directionEvals, out Direction? direction)
        {
            direction = null;
            Point3D? origin = null;
            foreach (IEvaluation eval in originEvals ?? Enumerable.Empty<IEvaluation>())
            {
                origin = PlaneFactory.GetPointFromObject(eval);
                if (origin.HasValue)
                    break;
            }
            if (!origin.HasValue)
                return null;

            foreach (IEvaluation eval in directionEvals ?? Enumerable.Empty<IEvaluation>())
            {
                IHasGeometry hasGeometry = eval.GetHasGeometry<IGeometry>();
                IHasDirection hasDirection = hasGeometry == null ? null : hasGeometry.Geometry as IHasDirection;
                if (hasDirection != null)
                {
                    direction = hasDirection.Direction;
                    break;
                }
            }
            return origin;
        }

        /// <summary>
        /// The objects of the selection to scale: bodies, meshes and the other objects that can be
        /// scaled, each once. False when there is no selection or it holds something that cannot be
        /// scaled (a face, an edge...).
        /// </summary>
        public static bool GetObjectsToScale(ICollection<IEvaluation> selection, out ICollection<IEvaluation> objects)
        {
            objects = new List<IEvaluation>();
            if (selection == null)
                return false;
            foreach (IEvaluation eval in selection)
            {
                if (eval == null || eval.IsDeleted)
                    continue;
                if (!CanScale(eval))
                    return false;
                if (!objects.Contains(eval))
                    objects.Add(eval);
            }
            return true;
        }

        /// <summary>Whether ScaleCommand can scale the object.</summary>
        public static bool CanScale(IEvaluation eval)
        {
            return eval is IScalable || eval is IMesh;
        }
    }
}
