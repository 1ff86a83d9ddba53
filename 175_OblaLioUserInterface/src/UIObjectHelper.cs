using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Rules the UI objects share for when they are shown.
    /// </summary>
    public static class UIObjectHelper
    {
        /// <summary>
        /// A planar UI object is shown unless its plane is seen edge-on (the plane's normal is
        /// perpendicular to the view direction), where it would collapse to a line. An object
        /// without a plane is shown.
        /// </summary>
        public static bool ShowPlanarUIObjectInView(IPlanarUIObject planarObject, IGraphics graphics)
        {
            IPlane plane = planarObject.GetPlane(graphics);
            if (plane == null)
                return true;

            return !plane.DirZ.IsPerpendicularTo(graphics.ScreenDirZ);
        }
    }
}
