/*
 * Draws a datum with the given selection style, using the occurrence when there is one and the
 * master otherwise. When a pinned datum is drawn as the primary selection, each of its pin
 * references is also drawn in green with the PinnedSource style. Hit testing returns null and no
 * rejection or clipping applies.
 */
using OblaLio.Geometry;
namespace OblaLio.UserInterface
{
[OblaLio.Extension(typeof(OblaLio.IDatum))]
internal class DatumDrawMethods : IDrawMethods
{
public void Draw(DrawMethodsParams data)
{
OblaLio.IEvaluation iEvaluation = data.Occurrence == null ? data.Master : data.Occurrence;
GraphicsScene scene = data.Scene;
SelectionStyle selectionStyle = data.SelectionStyle;
OblaLio.IDatum datum = iEvaluation as OblaLio.IDatum;
scene.DrawDatum(datum, selectionStyle);
if (((OblaLio.IPinnedDatum)datum).Pinned && selectionStyle.Type == SelectionType.Primary)
{
SelectionStyle selectionStyle2 = new SelectionStyle(SelectionType.PinnedSource, System.Drawing.Color.Green);
foreach (OblaLio.IEvaluation subject in ((OblaLio.IPinnedDatum)datum).PinReferences)
{
scene.DrawObject(subject, selectionStyle2);
}
}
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
