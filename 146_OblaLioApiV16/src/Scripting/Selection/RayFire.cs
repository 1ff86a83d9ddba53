/*
 * Casts a ray into the model and returns wrapped hits. The short overload reads pixel size and hit
 * radius from the active window's cursor ray and delegates to the full overload, which unwraps
 * point and direction, runs the ray-fire helper and wraps each hit by its kind.
 */
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Geometry;
using OblaLio.Commands.Scripting;
using Point = OblaLio.Api.V16.Geometry.Point;

namespace OblaLio.Api.V16.Scripting.Selection
{
    public static class RayFire
    {
        public static ICollection<IDocObject> Fire(Point point, Direction direction)
        {
            // This overload needs an active host window, since the hit tolerances come from its
            // active view's cursor ray.
            var window = InteractionWindow.ActiveWindow as IHostWindow;
            double pixelSize = window.ActiveView.CursorRay.PixelSize;
            double hitRadius = window.ActiveView.CursorRay.HitRadius;

            return Fire(point, direction, pixelSize, hitRadius);
        }

        public static ICollection<IDocObject> Fire(Point point, Direction direction, double pixelSize, double hitRadius)
        {

            List<OblaLio.IEvaluation> results = RayFireHelper.RayFire(Point.Unwrap("point", point), Direction.Unwrap("dir", direction), pixelSize, hitRadius);
            ICollection<IDocObject> collection = new List<IDocObject>();
            foreach (OblaLio.IEvaluation eval in results)
            {
                // Mesh points split by code: design and sheet region codes go to the region
                // wrapper, every other code to the topology wrapper.
                OblaLio.MeshPoint meshPoint = eval as OblaLio.MeshPoint;
                if (meshPoint != null)
                {

                    if (meshPoint.Code == MeshPointCode.DesignRegion || meshPoint.Code == MeshPointCode.SheetRegion)
                    {
                        collection.Add(DesignMeshRegionGeneral.Wrap(meshPoint));
                    }
                    else
                    {
                        collection.Add(DesignMeshTopologyGeneral.Wrap(meshPoint));
                    }
                }
                else
                {
                    // Non-mesh evaluations get the general document-object wrapper.
                    collection.Add(DocObjectGeneral.Wrap(eval));
                }

            }

            return collection;
        }
    }
}
