using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Melmedex.Toolkit.Wpf.Extensions
{
    /// <summary>
    /// Provides extension methods to the <see cref="Matrix"/> and <see cref="Matrix3D"/> structs.
    /// </summary>
    public static class MatrixExtensions
    {
        #region Geometry

        /// <summary>
        /// Calculates the affine transformation matrix between two arbitrary coordinate systems.
        /// </summary>
        /// <param name="origin">Origin point of the local axes.</param>
        /// <param name="yAxis">Local y-axis vector.</param>
        /// <param name="xAxis">Local x-axis vector.</param>
        /// <returns>Affine transformation matrix between two axes.</returns>
        public static MatrixTransform CalculateAffineTransform(Point origin, Vector yAxis, Vector xAxis)
        {
            // D is the local origin, C the end of the x-axis, B the end of the y-axis.
            var pointD = origin;
            var pointB = origin + yAxis;
            var pointC = origin + xAxis;

            // Axis vectors become the matrix rows, so the local point (1,0) maps to origin + xAxis
            // and (0,1) to origin + yAxis.
            var m11 = pointC.X - pointD.X;
            var m12 = pointC.Y - pointD.Y;
            var m21 = pointB.X - pointD.X;
            var m22 = pointB.Y - pointD.Y;
            var offsetX = pointD.X;
            var offsetY = pointD.Y;

            return new MatrixTransform(m11, m12, m21, m22, offsetX, offsetY);
        }

        /// <summary>
        /// Converts a 3D transform matrix to a 2D transformation matrix.
        /// </summary>
        /// <param name="matrix">3D matrix to convert.</param>
        /// <returns>2D matrix conversion of the 3D transformation matrix.</returns>
        public static Matrix To2DMatrix(this Matrix3D matrix)
        {
            // Keeps only the XY rotation/scale and translation terms; Z and the projective terms
            // are dropped.
            return new Matrix(matrix.M11, matrix.M12, matrix.M21, matrix.M22, matrix.OffsetX, matrix.OffsetY);
        }

        /// <summary>
        /// Calculates the affine transformation matrix between two arbitrary coordinate systems.
        /// </summary>
        /// <param name="ll">Lower left of the quad.</param>
        /// <param name="ul">Upper left of the quad.</param>
        /// <param name="lr">Lower right of the quad.</param>
        /// <returns>Affine transformation matrix between two axes.</returns>
        public static Matrix3D CalculateAffineTransform(Point3D ll, Point3D ul, Point3D lr)
        {
            // The unit square maps onto the parallelogram with corners ll, lr and ul; Z values are
            // ignored.
            return new Matrix3D
            {
                M11 = lr.X - ll.X,
                M12 = lr.Y - ll.Y,
                M21 = ul.X - ll.X,
                M22 = ul.Y - ll.Y,
                OffsetX = ll.X,
                OffsetY = ll.Y,
            };
        }

        /// <summary>
        /// Calculates the affine transformation matrix between two arbitrary coordinate systems.
        /// </summary>
        /// <param name="ll">Lower left of the quad.</param>
        /// <param name="ul">Upper left of the quad.</param>
        /// <param name="lr">Lower right of the quad.</param>
        /// <param name="ur">Upper right of the quad.</param>
        /// <returns>Affine transformation matrix between two axes.</returns>
        /// <seealso href="https://stackoverflow.com/a/18657952"/>
        public static Matrix3D CalculateNonAffineTransform(Point3D ll, Point3D ul, Point3D lr, Point3D ur)
        {
            var affine = CalculateAffineTransform(ll, ul, lr);
            // A zero determinant (ll, ul and lr on one line) makes q and r infinite or NaN.
            var det = (affine.M11 * affine.M22) - (affine.M12 * affine.M21);
            // q and r are ur's coordinates in the affine frame; q = r = 1 would mean the quad is
            // already a parallelogram, and then q + r - 1 is 1.
            var q = ((affine.M22 * ur.X) - (affine.M21 * ur.Y) + (affine.M21 * affine.OffsetY) - (affine.M22 * affine.OffsetX)) / det;
            var r = ((affine.M11 * ur.Y) - (affine.M12 * ur.X) + (affine.M12 * affine.OffsetX) - (affine.M11 * affine.OffsetY)) / det;

            var matrix = new Matrix3D
            {
                M11 = q / (q + r - 1),
                M22 = r / (q + r - 1),
            };

            // The M14/M24 terms set the perspective divide, so the unit square's (1,1) corner
            // lands on ur.
            matrix.M14 = matrix.M11 - 1;
            matrix.M24 = matrix.M22 - 1;

            // The perspective step runs before the affine step.
            return matrix * affine;
        }
        #endregion // Geometry
    }
}
