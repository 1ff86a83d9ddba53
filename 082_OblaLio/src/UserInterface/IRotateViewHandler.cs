/*
 * Rotate-view gesture handler called on mouse down, move and up; move and up return bool.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface IRotateViewHandler
    {
        void RotateViewMouseDown(Point3D downScreenPoint);
        bool RotateViewMouseMove(Point3D currentScreenPoint);
        bool RotateViewMouseUp();
    }
}
