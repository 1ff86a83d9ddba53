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
    }
}
