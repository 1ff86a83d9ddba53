/*
 * Registers as the draw extension for ICaption but does nothing: Draw is empty, hit testing
 * returns null, and neither rejection nor clipping applies.
 */
using OblaLio.Geometry;
namespace OblaLio.UserInterface
{
[OblaLio.Extension(typeof(OblaLio.ICaption))]
internal class CaptionDrawMethods : IDrawMethods
{
public void Draw(DrawMethodsParams data)
{
}
public SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, ICursorRay cursorRay)
{
return null;
}
public bool QuickRejectChildren(OblaLio.IEvaluation subject, ICursorRay cursorRay)
{
return false;
}
public bool RenderingIsClipped
{
get
{
return false;
}
}
}
}
