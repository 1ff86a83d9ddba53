using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands.Scripting
{
    /// <summary>
    /// Picks along a ray in the active window, as a click would (the scripts' RayFire and the
    /// script writers, which find the position of a pick among the hits).
    /// </summary>
    public static class RayFireHelper
    {
        /// <summary>
        /// The objects the ray from origin along dir hits in the active view, nearest first. The
        /// view's cursor ray at the origin's screen place is moved onto the given ray and given the
        /// hit radius; its pixel size is the view's (pixelSize is what the recorded pick had).
        /// </summary>
        public static List<IEvaluation> RayFire(Point3D origin, Direction dir, double pixelSize, double hitRadius)
        {
            GraphicsScene scene = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView;
            Point3D screenPoint = origin;
            scene.Project(ref screenPoint);
            var viewRay = new CursorRay(scene, screenPoint.X, screenPoint.Y, true);

            Direction right = viewRay.Right;
            Direction viewDir = viewRay.Ray.Direction;
            Vector across = right.UnitVector - (right * dir) * dir.UnitVector;
            Direction newRight = across.Magnitude > Accuracy.LinearResolution ? across.Direction : dir.ArbitraryPerpendicular;
            Matrix toRay = Matrix.CreateTransformToFrame(origin, newRight, Direction.Cross(dir, newRight))
                * Matrix.CreateTransformToFrame(viewRay.Ray.Origin, right, Direction.Cross(viewDir, right)).Inverse;

            var ray = new CursorRay(toRay * viewRay, hitRadius);
            SelectionHitList hits = scene.GetSelectionHitList(ray, scene.GetDefaultSelectionHitListParams());
            if (hits == null)
                return new List<IEvaluation>();
            return hits.Where(hit => hit.TargetEvaluation != null).Select(hit => hit.TargetEvaluation).Distinct().ToList();
        }
    }
}
