/*
 * Returns the plane of a UI object for the given graphics.
 */
namespace OblaLio.UserInterface
{
    public interface IPlanarUIObject
    {
        Geometry.IPlane GetPlane(IGraphics graphics);
    }
}
