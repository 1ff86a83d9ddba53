/*
 * Turns a picking ray into wrapped document objects. The two-argument Fire reads the pixel size
 * and hit radius from the active view's cursor ray and passes them to the four-argument Fire. That
 * overload asks RayFireHelper for hits and wraps each one by its kind, keeping the helper's order.
 */
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Commands.Scripting;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Internal.Selection
{
    public static class RayFire
    {
        public static ICollection<IDocObject> Fire(Point point, Direction direction)
        {
            // This needs an active interaction window that can be cast to IHostWindow and whose
            // active view has a cursor ray.
            return Fire(point, direction, ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.CursorRay.PixelSize, ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.CursorRay.HitRadius);
        }

        public static ICollection<IDocObject> Fire(Point point, Direction direction, double pixelSize, double hitRadius)
        {
            var evals = RayFireHelper.RayFire(Point.Unwrap("point", point), Direction.Unwrap("dir", direction), pixelSize, hitRadius);
            ICollection<IDocObject> raypoints = new List<IDocObject>();
            foreach (var eval in evals)
            {
                var eval1 = eval as OblaLio.MeshPoint;
                if (eval1 != null)
                {
                    var point2 = eval1;
                    // Boundary points and deterministic edge points become mesh region objects,
                    // and every other mesh point code becomes a mesh topology object.
                    if (point2.Code == OblaLio.MeshPointCode.BoundaryPoint || point2.Code == OblaLio.MeshPointCode.DeterministicEdgePoint)
                    {
                        raypoints.Add(DesignMeshRegionGeneral.Wrap(point2));
                    }
                    else
                    {
                        raypoints.Add(DesignMeshTopologyGeneral.Wrap(point2));
                    }
                }
                else
                {
                    raypoints.Add(DocObjectGeneral.Wrap(eval));
                }
            }
            return raypoints;
        }
    }
}
