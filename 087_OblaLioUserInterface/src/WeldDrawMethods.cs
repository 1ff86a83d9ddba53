/*
 * Draws weld objects and offers a static test that checks whether a cursor ray hits a weld's wire
 * polylines. Draw resolves the master and the occurrence, falling back to the master when no
 * occurrence is given. It then gets the master-to-occurrence transform and hands the occurrence's
 * geometry to the scene with the inverse of that matrix. The instance selection hooks report no
 * hit and never reject children. Picking is left to TrySelectFilletWeldGeometry, which walks each
 * polyline of each wire and stops at the first one the ray hits.
 */
using OblaLio;
using OblaLio.Geometry;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IWeldObject))]
    public class WeldDrawMethods : IDrawMethods
    {
        public static Color ValidColor = System.Drawing.Color.Black;
        public static Color MatelessColor = System.Drawing.Color.Gray;
        public static Color MateColor = System.Drawing.Color.FromArgb(255, 102, 204, 255);

        public void Draw(DrawMethodsParams data)
        {
            IWeldObject master = data.Master as IWeldObject;
            if (master == null)
                return;

            // When the data carries no occurrence, the master itself is drawn, so the transform is
            // taken from the master.
            IWeldObject occurrence = data.Occurrence as IWeldObject;
            if (occurrence == null)
                occurrence = master;

            Matrix master2occ = OblaLio.TransformOcc.GetTransformFromMaster(occurrence);

            IWeldGeometry geom = occurrence.Geometry;
            if (geom == null || !geom.IsValid)
                return;

            // The context comes from the master while the geometry belongs to the occurrence, and
            // the inverse matrix goes to the scene.
            data.Scene.DrawWeldObjectGeometry(master.Context, geom, true, data.SelectionStyle, null, false, master2occ.Inverse);

        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {

            return null;
        }

        static public bool TrySelectFilletWeldGeometry(IWeldObject filletWeld, IWeldGeometry geometry, ICursorRay cursorRay, bool visible, Matrix transform, out Point3D selPoint, out double distanceAlong)
        {
            // The outputs are set before any check, so every false return leaves the origin and
            // zero.
            selPoint = Point3D.Origin;
            distanceAlong = 0;
            if (geometry == null || !geometry.IsValid)
                return false;


            if (!visible)
                return false;

            Point3D[] weldPoints;

            int i;
            foreach (WeldWire weldWire in geometry.Wires) {
                for (i = 0; i < weldWire.NPolylines; ++i) {
                    weldPoints = weldWire.GetPolyline(i);
                    // The first polyline hit wins, so a later wire is never tested even if it lies
                    // nearer along the ray. distanceAlong is the ray parameter of the picked
                    // point.
                    if (CursorRay.IsSelectPolyline(cursorRay, weldPoints, out selPoint)) {
                        distanceAlong = cursorRay.Ray.ProjectPoint(selPoint).Param;
                        return true;
                    }
                }
            }

            return false;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
