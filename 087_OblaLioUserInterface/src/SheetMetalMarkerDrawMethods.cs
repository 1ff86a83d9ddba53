/*
 * Draws sheet-metal markers through the scene's marker geometry routine and offers a static ray
 * test against a marker's point. Draw uses the occurrence when there is one, else the master, and
 * passes the inverse of its transform from master together with an optional layer colour.
 * GetSelectionHit returns null, so the static method is the only ray test here.
 */
using System.Drawing;
using OblaLio.SheetMetal;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [Extension(typeof(OblaLio.SheetMetal.ISheetMetalMarker))]//DM Handles sheet metal hierarchy
    public class SheetMetalMarkerDrawMethods : IDrawMethods
    {
        #region IDrawMethods Members

        public void Draw(DrawMethodsParams data)
        {
            ISheetMetalMarker imaster = data.Master as ISheetMetalMarker;
            if (imaster == null)
                return;

            ISheetMetalMarker master = imaster;
            ISheetMetalMarker? occurrence = data.Occurrence as ISheetMetalMarker;
            // With no occurrence, the master is used, so the frame, layer and transform are read
            // from it.
            if (occurrence == null)
                occurrence = master;

            //DM already knows the transform from master to this occurrence
            Matrix transformFromInstance = TransformOcc.GetTransformFromMaster(occurrence);

            Color? color = null;
            IPart? partParent = ((IEvaluation)occurrence).GetParent<IPart>();
            // A layer colour is used only inside a part that has sheet-metal unfold info, and only
            // when the occurrence has a layer; otherwise color stays null.
            if (partParent != null && SheetMetalUnfoldInfo.GetUnfoldInfo(partParent) != null)
            {
                if (occurrence.Layer != null)
                    color = occurrence.Layer.Color;
            }

            data.Scene.DrawSheetMetalMarkerGeometry(((IEvaluation)master).Context, occurrence.Frame, data.SelectionStyle, null, false, transformFromInstance.Inverse, color);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            //No official selection-by-click on SM cut feature now.
            return null;
        }

        public static bool TrySelectSheetMetalMarkerGeometry(ISheetMetalMarker sheetMetalMarker, ICursorRay cursorRay, bool visible, Matrix transform, out Point3D selPoint, out double distanceAlong)
        {
            // The out values default to the origin and zero, and these defaults remain whenever
            // false is returned.
            selPoint = Point3D.Origin;
            distanceAlong = 0;
            if (!visible)
            {
                return false;
            }
            Point3D localPoint = sheetMetalMarker.Point;
            // The marker's local point is mapped through transform before testing, and the same
            // mapped point gives both selPoint and its parameter along the ray.
            if (CursorRay.IsSelectPoint(cursorRay, transform * localPoint))
            {
                distanceAlong = cursorRay.Ray.ProjectPoint(transform * localPoint).Param;
                selPoint = transform * localPoint;
                return true;   
            }

            return false;
        }
        
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            //no work to do before delegation
            //Return false to indicate that do NOT delegate to children
            return false;
        }

        public bool RenderingIsClipped
        {
            get
            {
                return false;
            }
        }

        #endregion
    }
}
