using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// What clips a window's geometry when hits are tested: its cut planes and its clip view.
    /// A hit that the clipping hides is not a hit.
    /// </summary>
    public class HitTestClipInfo
    {
        /// <summary>
        /// One cut plane of the window: its origin, its normal as the window turns it (flipped for
        /// inverse planes, and autoflip planes turned along the ray) and whether it is a union plane.
        /// </summary>
        public class ClipPlane
        {
            public Point3D Origin;
            public Direction Direction;
            public bool Union;
        }

        /// <summary>The window's cut planes, or null when it has none.</summary>
        public ClipPlane[] ClipPlanes;

        public Point3D ClipViewCenter;

        public double ClipViewRadius;

        /// <summary>The clip view's shape; None when the window has no clip view.</summary>
        public ClipViewShape ClipViewShape;

        /// <summary>The clip view's box, set only when the shape is Box.</summary>
        public ClipBox ClipViewBox;
    }
}
