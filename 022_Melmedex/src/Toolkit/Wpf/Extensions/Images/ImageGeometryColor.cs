using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Extensions.Images
{
    /// <summary>
    /// Pairs a fill colour with a shape. Both members stay settable after construction, and nothing
    /// checks Geometry for null.
    /// </summary>
    public class ImageGeometryColor
    {
        /// <summary>
        /// Constructs a new instance of <see cref="ImageGeometryColor"/>.
        /// </summary>
        public ImageGeometryColor()
        {
            // A default instance has a transparent fill and no geometry, so it draws nothing until
            // both are set.
            Color = Colors.Transparent;
            Geometry = null;
        }

        /// <summary>
        /// Constructs a new instance of <see cref="ImageGeometryColor"/> with the given color and geometry.
        /// </summary>
        /// <param name="color"><see cref="Color"/> fill for geometry representation.</param>
        /// <param name="geometry"><see cref="Geometry"/> object.</param>
        public ImageGeometryColor(Color color, Geometry geometry)
        {
            Color = color;
            Geometry = geometry;
        }

        /// <summary>
        /// <see cref="Color"/> fill object for the desired geometry.
        /// </summary>
        public Color Color { get; set; }

        /// <summary>
        /// <see cref="Geometry"/> object.
        /// </summary>
        public Geometry Geometry { get; set; }
    }
}
