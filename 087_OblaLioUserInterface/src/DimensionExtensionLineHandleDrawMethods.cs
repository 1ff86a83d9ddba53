/*
 * Draws and hit-tests an extension line handle of a dimension. Draw first renders every extension
 * curve of the handle's parent through DimensionExtensionCurveHandleDrawMethods. It then draws the
 * grandparent's dimension curve, when one exists, through DimensionCurveDrawMethods, and finally
 * the handle's own point. GetSelectionHit tests the handle's selection locations, computed for the
 * view's pixel size, either as a single point or as a polyline.
 */
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IDimensionExtensionLineHandle))]
    class DimensionExtensionLineHandleDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation subject = data.Master;
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;

            IDimensionExtensionLineHandle mouseOver = (IDimensionExtensionLineHandle)subject;
            foreach (IDimensionExtensionCurveHandle curveHandle in mouseOver.Parent.GetDimensionExtensionCurveHandles())
            {
                DimensionExtensionCurveHandleDrawMethods.DrawExtensionLine(curveHandle, scene, selectionStyle);
            }

            // Try to fix cases where we have an orphaned extension point with no associated
            // endtoend dimension.
            IDimensionCurveHandle curve = mouseOver.Parent.Parent.DimensionCurveHandle;
            // A grandparent without a dimension curve handle only skips the curve; the extension
            // lines and the point are still drawn.
            if (curve != null)
            {
                DimensionCurveDrawMethods.DrawDimensionCurve(curve, scene, selectionStyle);
            }

            scene.DrawExtensionLinePoint(mouseOver, selectionStyle);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            // A ray that is not a CursorRay yields no hit instead of throwing, since its view
            // supplies the pixel size.
            CursorRay cr = cursorRay as CursorRay;
            if (cr == null)
                return null;
            
            IDimensionExtensionLineHandle handle = (IDimensionExtensionLineHandle)subject;
            if (handle == null)
                return null;

            if (!handle.IsValid)
                return null;

            Point3D[] points;
            if (!handle.TryGetLocationListForSelection(cr.View.PixelSize, out points))
                return null;

            // A single location is tested as a point; any other count is tested as a polyline
            // through the points in order.
            if (points.Length == 1)
            {
                if (CursorRay.IsSelectPoint(cursorRay, points[0]))
                {
                    double distance = cursorRay.Ray.ProjectPoint(points[0]).Param;
                    return new SelectionHit(handle, points[0], distance);
                }
            }
            else
            {
                Point3D newPoint;
                if (CursorRay.IsSelectPolyline(cursorRay,ListHelper.Create(points), out newPoint))
                {
                    double distance = cursorRay.Ray.ProjectPoint(newPoint).Param;
                    return new SelectionHit(handle, newPoint, distance);
                }
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        { return false; }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
