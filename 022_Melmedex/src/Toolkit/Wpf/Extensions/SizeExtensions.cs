namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System;
    using System.Windows;

    /// <summary>
    /// <see cref="Size"/> extensions.
    /// </summary>
    public static class SizeExtensions
    {
        /// <summary>
        /// Get the center of the <see cref="Size"/>.
        /// </summary>
        /// <param name="size"><see cref="Size"/> to calculate.</param>
        /// <returns>The center point of <paramref name="size"/>.</returns>
        public static Point GetCenter(this Size size)
        {
            // The center is relative to (0,0), since a Size has no position.
            return new Point(size.Width / 2, size.Height / 2);
        }

        /// <summary>
        /// Get <see cref="Size"/> hypotenuse.
        /// </summary>
        /// <param name="size"><see cref="Size"/> to calculate.</param>
        /// <returns>The hypotenuse of <paramref name="size"/>.</returns>
        public static double GetHypotenuse(this Size size)
        {
            return new Vector(size.Width, size.Height).Length;
        }

        /// <summary>
        /// Get rotated size based on angle.
        /// </summary>
        /// <param name="size"><see cref="Size"/> to calculate.</param>
        /// <param name="angle">Angle to rotate (in radians).</param>
        /// <returns>Rotated <see cref="Size"/> object.</returns>
        public static Size GetRotatedSize(this Size size, double angle)
        {
            // This is the bounding box of the rotated size. A 4 x 2 size at pi/2 gives 2 x 4, and
            // at pi/4 it gives about 4.24 x 4.24.
            var width = Math.Abs(size.Width * Math.Cos(angle)) + Math.Abs(size.Height * Math.Sin(angle));
            var height = Math.Abs(size.Width * Math.Sin(angle)) + Math.Abs(size.Height * Math.Cos(angle));
            return new Size(width, height);
        }
    }
}
