/*
 * Draws sketch curves and keeps manufacturing curve tables in step with the preselected sketch
 * curve. For point-shaped curves, Draw hands each child curve point to the registered ICurvePoint
 * draw extension. For other curves, it draws from the scene's sketch item, clipped by the section
 * plane when a section is shown, then adds highlight points and spline control points.
 * PreselectionChanged, an event handler that expects the host window as sender, highlights the
 * table row of the preselected curve and uses the static tablesWithHighlightedRow list to clear
 * rows highlighted on the previous call.
 */
using OblaLio.Geometry;
namespace OblaLio.UserInterface
{
//This class handles drawing ISketchCurves
[OblaLio.Extension(typeof(OblaLio.Sketch.ISketchCurve))]
public class SketchCurveDrawMethods : IDrawMethods
{
public void Draw(DrawMethodsParams data)
{
OblaLio.IEvaluation iEvaluation = data.Master;
GraphicsScene scene = data.Scene;
SelectionStyle selectionStyle = data.SelectionStyle;
OblaLio.Sketch.ISketchCurve curve = (OblaLio.Sketch.ISketchCurve)iEvaluation;
// Section curves are only drawn while the host window shows a section.
if (curve is OblaLio.Sketch.ISectionCurve)
{
if (!((IHasSectionSiteReadOnly)scene.HostWindow).ShowSection)
{
return;
}
}
// The occurrence transform from master, used to bring the section plane into the curve's master
// space.
OblaLio.Geometry.Matrix identity = OblaLio.Geometry.Matrix.Identity;
OblaLio.ITransformOcc transformOcc = data.Occurrence as OblaLio.ITransformOcc;
if (transformOcc != null)
{
identity = transformOcc.TransformFromMaster;
}
// A curve whose geometry is a point curve is drawn only through its ICurvePoint children; nothing
// is drawn when no extension is registered for that type.
if (((OblaLio.Geometry.IHasGeometry)curve.TrimmedCurve).IsGeometry<OblaLio.Geometry.IPointCurve>())
{
IDrawMethods extension = DrawMethods.Manager.GetExtension(typeof(OblaLio.Sketch.ICurvePoint));
if (extension != null)
{
foreach (OblaLio.Sketch.ICurvePoint occurrence in ((OblaLio.IEvaluation)curve).GetChildren<OblaLio.Sketch.ICurvePoint>())
{
// Each child is passed as master and, when it is a transform occurrence, also as the occurrence;
// otherwise the occurrence argument is null.
extension.Draw(new DrawMethodsParams(occurrence, (OblaLio.IEvaluation)(occurrence as OblaLio.ITransformOcc), scene, selectionStyle, (Matrix)null, false));
}
}
}
else
{
OblaLio.Sketch.ISketchCurveContainer sketchCurveContainer = (data.Occurrence == null) ? ((OblaLio.IEvaluation)curve).GetParent<OblaLio.Sketch.ISketchCurveContainer>() : data.Occurrence.GetParent<OblaLio.Sketch.ISketchCurveContainer>();
RenderSketchItem renderSketchItem;
if (scene.TryGetSketchItem(sketchCurveContainer, out renderSketchItem))
{
// The clip plane is the section plane mapped by the inverse of the occurrence transform, or null
// when no section is shown.
OblaLio.Geometry.IPlane clipPlane = (((IHasSectionSiteReadOnly)scene.HostWindow).ShowSection) ? ((IHasSectionSiteReadOnly)scene.HostWindow).SectionPlane.CreateTransformedCopy(identity.Inverse) : null;
renderSketchItem.DrawMasterSketchCurve(scene, curve, scene.AdjustSketchColor, clipPlane, selectionStyle);
}
// Mesh section curves get an opaque width-2 line plus a width-7 halo at alpha 70 in the same
// colour.
if (OblaLio.LegacyHelper.ReverseEngineeringFeatures)
{
OblaLio.IMeshSectionCurve meshSectionCurve = curve as OblaLio.IMeshSectionCurve;
if (meshSectionCurve != null)
{
System.Drawing.Color colorForCurve = MeshSectionDisplay.GetColorForCurve(curve.TrimmedCurve, true);
scene.DrawPolyline(((OblaLio.Sketch.ISketchCurve)meshSectionCurve).TrimmedCurve.GetPolyline(PolylineAccuracy.VeryHigh), false, colorForCurve, 2f);
System.Drawing.Color color = System.Drawing.Color.FromArgb(70, colorForCurve);
scene.DrawPolyline(((OblaLio.Sketch.ISketchCurve)meshSectionCurve).TrimmedCurve.GetPolyline(PolylineAccuracy.VeryHigh), false, color, 7f);
}
}
// Highlighting also draws the curve's child points with the same style through the ICurvePoint
// extension.
if (selectionStyle.IsHighlight)
{
System.Collections.Generic.IList<OblaLio.Sketch.ICurvePoint> children = ((OblaLio.IEvaluation)curve).GetChildren<OblaLio.Sketch.ICurvePoint>();
IDrawMethods pointDrawMethods = DrawMethods.Manager.GetExtension(typeof(OblaLio.Sketch.ICurvePoint));
foreach (OblaLio.Sketch.ICurvePoint curvePoint in children)
{
// If we're superdrawing and we have a sketch plane,
// only draw points on the sketch plane.
OblaLio.IDatum sketchPlane = Session.ApplicationContext.SuperSketchContext.GetActiveSketchContainer(null)?.Parent as OblaLio.IDatum;
// Outside super-sketching every point is drawn; while super-sketching, only points lying on the
// plane of the datum that owns the active sketch container are drawn, and none when that owner is
// not a datum.
if (!Session.ApplicationContext.SuperSketchContext.IsSuperSketching(null) || (sketchPlane != null && ((ISpatial)((OblaLio.IPlanarEvaluation)sketchPlane).Plane).ContainsPoint(((ICurveEvaluation)curvePoint).Point)))
{
pointDrawMethods.Draw(new DrawMethodsParams(curvePoint, scene, selectionStyle, false));
}
}
}
// Control points are drawn only for a primary selection when the scene allows spline control point
// selection; the empty list means no points are excluded.
if (selectionStyle.IsPrimary && scene.IsSelectionAllowed(CustomSelectionType.SplineControlPoints) == true)
{
ControlPointDrawMethods.Instance.DrawControlPointPolylineAndPointsWithExceptions(scene, ((OblaLio.Geometry.IHasGeometry)curve.TrimmedCurve).GetGeometry<OblaLio.Geometry.ISpline>(), AppearanceHelper.GetColor((OblaLio.IHasColor)curve, data.Scene.VisualOverrides), OblaLio.Collections.EmptyList<int>.Default);
}
}
}
/// <summary>
/// The cleanup runs in finally, so stale highlights are cleared even when the preselection is not a
/// live sketch curve, nothing matches, or the search throws.
/// </summary>
public static void PreselectionChanged(object sender, System.EventArgs e)
{
System.Collections.Generic.List<OblaLio.Annotations.ITable> highlightedTables = null;
try
{
IHostWindow hostWindow = sender as IHostWindow;
if (hostWindow != null)
{
OblaLio.Sketch.ISketchCurve sketchCurve = ((IHasSelection)((IHasRootContext)hostWindow).RootContext).Preselection as OblaLio.Sketch.ISketchCurve;
if (sketchCurve != null && OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)sketchCurve))
{
OblaLio.IPart rootPart = OblaLio.CurrentPartHelper.GetRootPart(hostWindow);
if (rootPart != null)
{
// Datums from all part masters under the root are collected without duplicates, so no datum's
// tables are processed twice.
System.Collections.Generic.ICollection<OblaLio.IDatum> datums = new System.Collections.Generic.List<OblaLio.IDatum>();
foreach (OblaLio.IPart part in rootPart.WalkPartMasters)
{
OblaLio.Collections.CollectionHelper.AddUnique<OblaLio.IDatum>(datums, part.WalkDatums);
}
using (System.Collections.Generic.IEnumerator<OblaLio.IDatum> enumerator = datums.GetEnumerator())
{
while (enumerator.MoveNext())
{
foreach (OblaLio.Annotations.ITable table in ((OblaLio.IEvaluation)enumerator.Current).GetChildren<OblaLio.Annotations.ITable>())
{
// Every table under these datums loses its highlights before the preselected curve's row, if any,
// is marked.
table.ClearHighlightedRects();
OblaLio.Annotations.IMfgCurveTable mfgCurveTable = table.DataSource as OblaLio.Annotations.IMfgCurveTable;
if (mfgCurveTable != null)
{
System.Collections.Generic.List<OblaLio.Annotations.TableRow> rows = table.Grid.Rows;
int rowIndex = 0;
foreach (OblaLio.Annotations.TableRow row in rows)
{
if (row.DataSource != null)
{
OblaLio.IMoniker<OblaLio.Sketch.ISketchCurve> moniker = row.DataSource.Data as OblaLio.IMoniker<OblaLio.Sketch.ISketchCurve>;
if (moniker != null)
{
// A row matches when its moniker resolves, in the curve's context, to the preselected curve; only
// the first matching row per table is highlighted, across all columns.
OblaLio.Sketch.ISketchCurve rowCurve = moniker.Resolve(((OblaLio.IEvaluation)sketchCurve).Context);
if (rowCurve != null && rowCurve.Equals(sketchCurve))
{
rowIndex = rows.IndexOf(row);
table.AddHighlightedRect(0, rowIndex, table.Grid.Columns.Count - 1, rowIndex);
if (highlightedTables == null)
{
highlightedTables = new System.Collections.Generic.List<OblaLio.Annotations.ITable>();
}
highlightedTables.Add(table);
break;
}
}
}
}
}
}
}
}
}
}
}
}
finally
{
// Tables highlighted on the last call that are still alive and not highlighted now are cleared;
// tables that are no longer alive are left alone.
if (SketchCurveDrawMethods.tablesWithHighlightedRow.Count > 0)
{
foreach (OblaLio.Annotations.ITable table in SketchCurveDrawMethods.tablesWithHighlightedRow.ToArray())
{
if (OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)table))
{
if (highlightedTables == null || !highlightedTables.Contains(table))
{
table.ClearHighlightedRects();
}
}
}
}
// The new list replaces the old one; with no highlight the old list is emptied so the next call
// has nothing to clear.
if (highlightedTables != null)
{
SketchCurveDrawMethods.tablesWithHighlightedRow = highlightedTables;
}
else
{
SketchCurveDrawMethods.tablesWithHighlightedRow.Clear();
}
}
}
/// <summary>
/// Static, so it is shared by every call regardless of sender: the tables whose rows the previous
/// PreselectionChanged call highlighted.
/// </summary>
private static System.Collections.Generic.List<OblaLio.Annotations.ITable> tablesWithHighlightedRow = new System.Collections.Generic.List<OblaLio.Annotations.ITable>();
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
