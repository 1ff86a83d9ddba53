using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The sides of the mirror plane of a symmetric move: which side a handle points to or a
    /// point or object lies on.
    /// </summary>
    public static class SymmetricMoveHelper
    {
        /// <summary>
        /// A side of the plane: Plus (FRONT) the side its normal points to, Minus (BelowPlane) the
        /// other; None on the plane.
        /// </summary>
        public enum SymmetricSide
        {
            None = 0,
            Plus = 1,
            Minus = 2,
            FRONT = Plus,
            BelowPlane = Minus
        }

        /// <summary>
        /// The side a direction points to, from its dot product with the plane normal.
        /// </summary>
        public static SymmetricSide GetSymmetricSide(double dotProduct)
        {
            if (Accuracy.LengthIsPositive(dotProduct))
            {
                return SymmetricSide.Plus;
            }
            if (Accuracy.LengthIsNegative(dotProduct))
            {
                return SymmetricSide.Minus;
            }
            return SymmetricSide.None;
        }

        /// <summary>
        /// The side of the plane the point lies on.
        /// </summary>
        public static SymmetricSide GetSymmetricSideOfPoint(Point3D point, IPlane plane)
        {
            if (plane == null)
            {
                return SymmetricSide.None;
            }
            return GetSymmetricSide(Vector.Dot(point - plane.Origin, plane.Direction));
        }

        /// <summary>
        /// The side of the plane each object's box centre lies on; an object without a box is on
        /// no side.
        /// </summary>
        public static IDictionary<IEvaluation, SymmetricSide> GetEvaluationsSymmetricInfo(IEnumerable<IEvaluation> evaluations, IPlane plane)
        {
            var sides = new Dictionary<IEvaluation, SymmetricSide>();
            if (evaluations == null)
            {
                return sides;
            }
            foreach (IEvaluation evaluation in evaluations)
            {
                if (evaluation == null || sides.ContainsKey(evaluation))
                {
                    continue;
                }
                IBounded bounded = evaluation as IBounded;
                Box box = bounded == null ? Box.Empty : bounded.GetBoundingBox(Matrix.Identity);
                sides.Add(evaluation, box.IsEmpty ? SymmetricSide.None : GetSymmetricSideOfPoint(box.Center, plane));
            }
            return sides;
        }
    }
}
