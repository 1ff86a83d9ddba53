/*
 * Reports a UI object's text bounding box for the given graphics.
 */
namespace OblaLio.UserInterface
{
    public interface IUITextBoxObject
    {
        Geometry.Box GetTextBoundingBox(IGraphics graphics);
    }
}
