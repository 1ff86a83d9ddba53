using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    internal static class BoundedHelper
    {
        /// <summary>
        /// A tight box is built from the object's extreme points along the axes of trans; when the
        /// object cannot report all six, or tight is false, the object's own box is used.
        /// </summary>
        public static OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.IBounded bounded, OblaLio.Geometry.Matrix trans, bool tight)
        {
            if (tight)
            {
                IHasExtremePoints hasExtremePoints = bounded as IHasExtremePoints;
                if (hasExtremePoints != null)
                {
                    // Each entry names a primary direction of the box frame and two tie-breakers,
                    // which give a unique point when a whole face or edge is extreme.
                    OblaLio.Geometry.Matrix matrix = trans.Inverse;
                    var directions = new[] {
                        (dir1:    matrix.DirX, dir2:    matrix.DirY, dir3:    matrix.DirZ),
                        (dir1: -  matrix.DirX, dir2:    matrix.DirY, dir3:    matrix.DirZ),
                        (dir1:    matrix.DirY, dir2:    matrix.DirZ, dir3:    matrix.DirX),
                        (dir1: -  matrix.DirY, dir2:    matrix.DirZ, dir3:    matrix.DirX),
                        (dir1:    matrix.DirZ, dir2:    matrix.DirX, dir3:    matrix.DirY),
                        (dir1: -  matrix.DirZ, dir2:    matrix.DirX, dir3:    matrix.DirY),
                    };
                    Point3D[] extremePoints = directions.Select(path => {
                        Point3D point;
                        bool success = hasExtremePoints.TryGetExtremePoint(path.dir1, path.dir2, path.dir3, out point);
                        return (success, point);
                    }).Where(data => data.success).Select(data => data.point).ToArray();

                    if (extremePoints.Length == directions.Length)
                        return new OblaLio.Geometry.Box(trans, extremePoints);
                }
            }
            return bounded.GetBoundingBox(trans);
        }

        public static Box GetBoundingBox(OblaLio.Geometry.IBounded bounded, Matrix trans, bool tight)
        {
            return Box.Wrap(GetBoundingBox(bounded, Matrix.Unwrap("trans", trans), tight));
        }

        public static bool TryGetExtremePoint(IEnumerable<IHasExtremePoints> objects, OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, out Point3D extreme)
        {
            return TryGetExtremePoint(
                objects.Select(
                    obj => {
                        Point3D point;
                        bool success = obj.TryGetExtremePoint(dir1, dir2, dir3, out point);
                        return (success, point);
                    }
                ).Where(data => data.success).Select(data => data.point)
            , dir1, dir2, dir3, out extreme);
        }

        /// <summary>
        /// Keeps the point farthest along dir1, breaking ties within length accuracy by dir2, then
        /// dir3. On a full tie the later point wins. An empty sequence fails.
        /// </summary>
        public static bool TryGetExtremePoint(IEnumerable<Point3D> points, OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, out Point3D extreme)
        {
            // Any() and Aggregate each enumerate the sequence, so a lazy source such as the
            // overload above is evaluated twice.
            if (!points.Any()) return TryGetHelper.Failed(out extreme);
            extreme = Point3D.Origin + points.Select(point => point - Point3D.Origin).Aggregate((OblaLio.Geometry.Vector vecA, OblaLio.Geometry.Vector vecB) => {
                int comparison = OblaLio.Geometry.Accuracy.CompareLength(OblaLio.Geometry.Vector.Dot(vecA, dir1), OblaLio.Geometry.Vector.Dot(vecB, dir1));
                if (comparison == 0) comparison = OblaLio.Geometry.Accuracy.CompareLength(OblaLio.Geometry.Vector.Dot(vecA, dir2), OblaLio.Geometry.Vector.Dot(vecB, dir2));
                if (comparison == 0) comparison = OblaLio.Geometry.Accuracy.CompareLength(OblaLio.Geometry.Vector.Dot(vecA, dir3), OblaLio.Geometry.Vector.Dot(vecB, dir3));
                return comparison <= 0 ? vecB : vecA;
            });
            return true;
        }
    }
}
