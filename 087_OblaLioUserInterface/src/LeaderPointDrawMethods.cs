/*
 * Draws dimension leader points in black from the master and picks them by their arrowhead, tested
 * in the plane of the leader's grandparent.
 */
using OblaLio.Geometry;
namespace OblaLio.UserInterface
{
/// <summary>
/// This class handles drawing dimension leader points.
/// </summary>
[OblaLio.Extension(typeof(OblaLio.IDimensionLeaderPoint))]
internal class LeaderPointDrawMethods : IDrawMethods
{
public void Draw(DrawMethodsParams data)
{
OblaLio.IEvaluation iEvaluation = data.Master;
GraphicsScene scene = data.Scene;
SelectionStyle selectionStyle = data.SelectionStyle;
OblaLio.IDimensionLeaderPoint dimensionLeader = (OblaLio.IDimensionLeaderPoint)iEvaluation;
scene.DrawDimensionLeader(dimensionLeader, selectionStyle, System.Drawing.Color.Black);
}
/// <summary>
/// Returns null for a null or invalid leader, for one whose dimension presentation has its visible
/// override off, when no arrowhead display is available, or when the arrow is not under the cursor;
/// otherwise returns a hit at the arrow position with its parameter along the cursor ray.
/// </summary>
public SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, ICursorRay cursorRay)
{
OblaLio.IDimensionLeaderPoint leaderPoint = (OblaLio.IDimensionLeaderPoint)subject;
if (leaderPoint == null) return null;
if (!((OblaLio.IValidEvaluation)leaderPoint).IsValid) return null;
OblaLio.ISSDimensionPresentation presentation = leaderPoint.Parent.Parent as OblaLio.ISSDimensionPresentation;
if (presentation != null && !presentation.GetVisibleOverride) return null;
GraphicsScene scene = ((CursorRay)cursorRay).View;
OblaLio.ArrowHeadDisplay display;
if (!leaderPoint.TryGetArrowHeadDisplay(out display)) return null;
Point3D pos;
if (DimensionPresentationDrawMethods.TrySelectDimensionArrow(cursorRay, scene, ((OblaLio.IPlanarEvaluation)leaderPoint.Parent.Parent).Plane, display, out pos))
{
double param = ((IHasCurve)cursorRay.Ray).ProjectPoint(pos).Param;
return new SelectionHit(leaderPoint, pos, param);
}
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
