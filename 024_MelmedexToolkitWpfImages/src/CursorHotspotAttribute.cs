namespace Melmedex.Toolkit.Wpf.Images
{
    /// <summary>
    /// Used to specify the hotspot of a cursor.
    /// </summary>
    public class CursorHotspotAttribute : System.Attribute
    {
        /// <summary>
        /// Contructor for the <see cref="CursorHotspotAttribute"/> class.
        /// </summary>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        public CursorHotspotAttribute(double x, double y)
        {
            // Any doubles are stored as given, including negative values or ones outside the
            // cursor's size. Nothing here checks the hotspot against a CursorSizeAttribute.
            Point = new System.Windows.Point(x, y);
        }

        /// <summary>
        /// Point.
        /// </summary>
        public System.Windows.Point Point { get; }
    }
}
