namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// <see cref="Visual"/> extensions for screen coordinates on monitors with DPI scaling.
    /// </summary>
    public static class VisualExtensions
    {
        /// <summary>
        /// Gets the DPI scale the visual is rendered at (1.0 at 96 DPI, 1.5 at 144 DPI) along X and Y.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns>The horizontal and vertical scale.</returns>
        public static Vector GetDpiScale(Visual visual)
        {
            DpiScale dpi = VisualTreeHelper.GetDpi(visual);
            return new Vector(dpi.DpiScaleX, dpi.DpiScaleY);
        }

        /// <summary>
        /// Converts a point of the visual to screen coordinates in device-independent units (the units of
        /// <see cref="Window.Left"/> and <see cref="Window.Top"/>).
        /// </summary>
        /// <param name="visual">The visual, shown in a window.</param>
        /// <param name="point">The point in the visual's coordinates.</param>
        /// <returns>The point on the screen, divided by the DPI scale.</returns>
        public static Point DpiScaledPointToScreen(this Visual visual, Point point)
        {
            Point screen = visual.PointToScreen(point);
            Vector scale = GetDpiScale(visual);
            return new Point(screen.X / scale.X, screen.Y / scale.Y);
        }

        /// <summary>
        /// Gets the bounds of the monitor that shows a point of the visual, in device-independent units.
        /// </summary>
        /// <param name="visual">The visual, shown in a window.</param>
        /// <param name="point">The point in the visual's coordinates.</param>
        /// <returns>The monitor's bounds, divided by the DPI scale.</returns>
        public static Rect DpiScaledScreenFromPoint(this Visual visual, Point point)
        {
            Point screenPoint = visual.PointToScreen(point);
            System.Drawing.Rectangle bounds = System.Windows.Forms.Screen.FromPoint(
                new System.Drawing.Point((int)screenPoint.X, (int)screenPoint.Y)).Bounds;
            Vector scale = GetDpiScale(visual);
            return new Rect(bounds.Left / scale.X, bounds.Top / scale.Y, bounds.Width / scale.X, bounds.Height / scale.Y);
        }
    }
}
