/*
 * Draws weld points and offers a static test that checks whether a cursor ray hits a point. Draw
 * resolves the master and the occurrence in the same way as for welds and requires the
 * occurrence's owning weld geometry to be valid. It then passes the occurrence point to the scene
 * with the inverse master-to-occurrence matrix. TrySelectFilletWeldPoint projects the point's
 * position onto the cursor ray and accepts it when it lies within a tolerance.
 */
using OblaLio;
using OblaLio.Geometry;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IWeldPoint))]
    public class WeldPointDrawMethods : IDrawMethods
    {
        public static Color ValidColor = System.Drawing.Color.Black;
        public static Color MatelessColor = System.Drawing.Color.Gray;
        public static Color MateColor = System.Drawing.Color.FromArgb(255, 102, 204, 255);

        public void Draw(DrawMethodsParams data)
        {
            IWeldPoint master = data.Master as IWeldPoint;
            if (master == null)
                return;

            IWeldPoint occurrence = data.Occurrence as IWeldPoint;
            if (occurrence == null)
                occurrence = master;

            Matrix master2occ = OblaLio.TransformOcc.GetTransformFromMaster(occurrence);

            // Validity is judged on the owning weld's geometry, even though the scene is given the
            // point rather than this geometry.
            IWeldGeometry geom = occurrence.Weld.Geometry;
            if (geom == null || !geom.IsValid)
                return;

            data.Scene.DrawWeldPointGeometry(master.Context, occurrence, true, data.SelectionStyle, null, false, master2occ.Inverse);

        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {


            return null;
        }

        static public bool TrySelectFilletWeldPoint(IWeldPoint filletWeld, ICursorRay cursorRay, bool visible, Matrix transform, out Point3D selPoint, out double distanceAlong)
        {
            // The defaults are what a caller sees after a false return.
            selPoint = Point3D.Origin;
            distanceAlong = 0;

            if (!visible)
                return false;

            ICurveEvaluation projected = cursorRay.Ray.ProjectPoint(filletWeld.Position);

            // The tolerance is ten length-accuracy units plus the ray's hit radius. For example,
            // an accuracy of 0.001 and a hit radius of 0.5 give 0.51.
            double acceptanceRadius = Accuracy.LengthAccuracy*10 + cursorRay.HitRadius;
            // Measures how far the position lies from its own projection onto the ray.
            if (Point3D.GetDistanceOfTwoPoints(filletWeld.Position, projected.Point) < acceptanceRadius) {
                // The reported point is the weld position itself, not its projection, and
                // distanceAlong is that point's parameter along the ray.
                selPoint = filletWeld.Position;
                distanceAlong = cursorRay.Ray.ProjectPoint(selPoint).Param;
                return true;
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
