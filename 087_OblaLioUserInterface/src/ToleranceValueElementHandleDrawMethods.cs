/*
 * Hit-tests a tolerance value element handle as an axis-aligned rectangle in its annotation's
 * local frame; drawing does nothing. The cursor ray is intersected with the plane of the
 * geometry's planar parent, and the point is moved into local coordinates. A hit is reported when
 * that point lies between the origin and the origin plus the width and height.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IToleranceValueElementHandle))]
    public class ToleranceValueElementHandleDrawMethods : BaseFeatureControlFrameSymbolDrawMethods
    {
        public override void Draw(DrawMethodsParams data)
        {
        }

        public override SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            // The cast throws for a cursor ray that is not a CursorRay.
            var cr = (CursorRay)cursorRay;

            var avm = cr.View;
            var element = (IToleranceValueElementHandle)subject;
            if (element == null)
                return null;

            var geom = element.Parent.Parent;
            // Owning geometry that is dead or suppressed is never hit.
            if (!NominalHelper.IsAlive(geom) || geom.IsSuppressed)
                return null;

            var queryScale = cr.HitRadius;

            var plane = AnnotationOnPlaneFrame.GetPlanarParent(geom.Parent).Plane;
            var point = Point3D.Origin;
            if (plane.TryGetPointInPlane(cursorRay.Ray, out point))
            {
                // The plane point is mapped into the geometry's local frame, where the element's
                // origin, width and height are compared.
                var localPt = geom.TransformFromModel * point;


                var origin = element.Origin;
                var width = element.Width;
                bool containsX = localPt.X >= origin.X && localPt.X <= origin.X + width;
                // The bounds are inclusive: with origin (0,0), width 10 and height 4, local point
                // (10,4) is accepted but (10.1,2) is not.
                bool containsY = localPt.Y >= origin.Y && localPt.Y <= origin.Y + element.Height;

                if (containsX && containsY)
                {
                    var param = cursorRay.Ray.ProjectPoint(point).Param;
                    return new SelectionHit(element, point, param);
                }
            }
            return null;
        }
    }
}
