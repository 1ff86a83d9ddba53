/*
 * Zoom-view gesture handler for mouse down, move and up, given screen and model points, with a
 * scale on move.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface IZoomViewHandler
    {
        void ZoomViewMouseDown(Point3D downScreenPoint, Point3D downModelPoint);
        bool ZoomViewMouseMove(Point3D currentScreenPoint, Point3D currentModelPoint, double scale);
        bool ZoomViewMouseUp();
    }
}
