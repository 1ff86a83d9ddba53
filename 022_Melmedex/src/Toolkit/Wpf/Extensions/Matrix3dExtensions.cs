using System.Windows.Media.Media3D;

namespace Melmedex.Toolkit.Wpf.Extensions
{
    public static class Matrix3DExtensions
    {
        /// <summary>
        /// Calculate a non-affine transformation between the actual corners of a WPF object and
        /// its projected counterparts. This is computed by assuming the WPF object corners 
        /// (ll, ul, lr, ur) are in counterclockwise orientation
        /// </summary>
        /// <param name="ll">lower left point</param>
        /// <param name="ul">upper left point</param>
        /// <param name="lr">lower right point</param>
        /// <param name="ur">upper right point</param>
        public static Matrix3D CalculateNonAffineTransform(Point3D ll,
                                                           Point3D ul,
                                                           Point3D lr,
                                                           Point3D ur)
        {
            // Affine part maps the unit square onto the parallelogram spanned from ll by the edges
            // to lr and ul.
            var affine = new Matrix3D
            {
                M11 = lr.X - ll.X,
                M12 = lr.Y - ll.Y,
                M21 = ul.X - ll.X,
                M22 = ul.Y - ll.Y,
                OffsetX = ll.X,
                OffsetY = ll.Y
            };

            // Zero when the three corners are collinear, making s and t infinite or NaN.
            double determinant = affine.M11 * affine.M22 - affine.M12 * affine.M21;

            // s and t are ur expressed in the edge basis; for a true parallelogram both are 1 and
            // the perspective terms vanish.
            double s = (affine.M22 * ur.X - affine.M21 * ur.Y +
                              affine.M21 * affine.OffsetY - affine.M22 * affine.OffsetX) / determinant;
            double t = (affine.M11 * ur.Y - affine.M12 * ur.X +
                              affine.M12 * affine.OffsetX - affine.M11 * affine.OffsetY) / determinant;

            // Example: s = t = 1 gives M11 = M22 = 1 and M14 = M24 = 0, an identity, so only the
            // affine part remains.
            var nonAffine = new Matrix3D
            {
                M11 = s / (s + t - 1),
                M22 = t / (s + t - 1)
            };

            // These W terms add the perspective divide that pulls the fourth corner onto ur.
            nonAffine.M14 = nonAffine.M11 - 1;
            nonAffine.M24 = nonAffine.M22 - 1;

            return nonAffine * affine;
        }
    }
}
