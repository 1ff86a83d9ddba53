/*
 * Draws, hit-tests and quick-rejects edge points by forwarding to the shared CurvePointDrawMethods
 * instance, so they look and pick like curve points; unlike curve points, it reports its rendering
 * as clipped. Instance returns the single shared object.
 */
using OblaLio.Geometry;
namespace OblaLio.UserInterface
{
[OblaLio.Extension(typeof(OblaLio.IEdgePoint))]
internal class EdgePointDrawMethods : IDrawMethods
{
private EdgePointDrawMethods()
{
}
public static EdgePointDrawMethods Instance
{
get
{
return Singleton<EdgePointDrawMethods>.Instance;
}
}
public void Draw(DrawMethodsParams data)
{
CurvePointDrawMethods.Instance.Draw(data);
}
public SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, ICursorRay cursorRay)
{
return CurvePointDrawMethods.Instance.GetSelectionHit(subject, cursorRay);
}
public bool QuickRejectChildren(OblaLio.IEvaluation subject, ICursorRay cursorRay)
{
return CurvePointDrawMethods.Instance.QuickRejectChildren(subject, cursorRay);
}
public bool RenderingIsClipped
{
get
{
return true;
}
}
}
}
