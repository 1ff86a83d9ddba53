using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// One plane that clips a scene. With Autoflip the kept side is the one facing away from the viewer;
    /// otherwise Inverse turns the kept side over. A union plane keeps what lies on either side of it within the
    /// section. The color fills the cut (empty: the body's own). The drawing sheet's cuts ask for a cap.
    /// </summary>
    public class ClipDatumPlane
    {
        public ClipDatumPlane(IPlane plane, bool autoflip, bool inverse, bool union, bool showCap, Color color)
        {
            Plane = plane;
            Autoflip = autoflip;
            Inverse = inverse;
            Union = union;
            ShowCap = showCap;
            Color = color;
        }

        public IPlane Plane { get; }

        public bool Autoflip { get; }

        public bool Inverse { get; set; }

        public bool Union { get; }

        public bool ShowCap { get; }

        /// <summary>
        /// A section cut: one that shows its cap (the scene draws the blocking meshes without it
        /// when it is the last plane).
        /// </summary>
        public bool IsSection => ShowCap;

        public Color Color { get; }
    }
}
