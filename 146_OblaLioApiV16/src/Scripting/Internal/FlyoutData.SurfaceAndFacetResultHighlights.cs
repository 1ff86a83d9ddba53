/*
 * Turns the outcome of a scripting command into a flat list of objects for the flyout. Each AddUI
 * overload takes one result type and returns an empty list when Success is false. On success it
 * unwraps the created or modified geometry with RemoveWrapper. Some overloads hand the unwrapped
 * value to the AddUI overload matching its type and return or append that overload's output;
 * others put the unwrapped bodies straight into the list.
 */
using System.Collections.Generic;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.Scripting.Internal
{
    public partial class FlyoutData : IFlyoutData
    {
        /// <summary>
        /// Planar, rectangular and surface body results, as well as facet intersect and merge
        /// results, each yield a single CreatedBody, so the output is exactly what the matching
        /// AddUI overload returns for that one body.
        /// </summary>
        private IEnumerable<object> AddUI(PlanarBodyResult result)
        {
            List<object> objects = new List<object>();
            if (result.Success)
            {
                // The compiler chooses which AddUI overload runs from the static return type of
                // RemoveWrapper, not from the body's runtime type.
                return AddUI(RemoveWrapper(result.CreatedBody));
            }
            return objects;
        }

        private IEnumerable<object> AddUI(RectangularSurfaceResult result)
        {
            List<object> objects = new List<object>();
            if (result.Success)
            {
                return AddUI(RemoveWrapper(result.CreatedBody));
            }
            return objects;
        }

        private IEnumerable<object> AddUI(SurfaceBodyResult result)
        {
            List<object> objects = new List<object>();
            if (result.Success)
            {
                return AddUI(RemoveWrapper(result.CreatedBody));
            }
            return objects;
        }

       private IEnumerable<object> AddUI(DatumPlaneResult result)
         {
             List<object> objects = new List<object>();
             if (result.Success)
             {
                 // Each plane is unwrapped and expanded separately, and the outputs are
                 // concatenated in plane order; an empty CreatedPlanes gives an empty list even on
                 // success.
                 foreach (var plane in result.CreatedPlanes)
                 {
                     objects.AddRange(AddUI(RemoveWrapper(plane)));
                 }
             }
             return objects;
         }

         private IEnumerable<object> AddUI(SketchCurveResult result)
         {
             List<object> objects = new List<object>();
             if (result.Success)
             {
                 // Works the same way as the plane loop, with one AddUI expansion per created
                 // curve appended in order.
                 foreach (var curve in result.CreatedCurve)
                 {
                     objects.AddRange(AddUI(RemoveWrapper(curve)));
                 }
             }
             return objects;
         }

        private IEnumerable<object> AddUI(DatumOriginResult result)
        {
            List<object> objects = new List<object>();
            if (result.Success)
            {
                return AddUI(RemoveWrapper(result.CreatedOrigin));
            }
            return objects;
        }

        private IEnumerable<object> AddUI(FacetAutoFixResult result)
         {
             List<object> objects = new List<object>();
             if (result.Success)
             {
                 // These bodies are added as they are after unwrapping, not expanded through
                 // AddUI, so the list holds exactly one entry per modified body.
                 foreach (var body in result.ModifiedBodies)
                 {
                     objects.Add(RemoveWrapper(body));
                 }
             }
             return objects;
         }

          private IEnumerable<object> AddUI(FacetFixIntersectionsResult result)
          {
              List<object> objects = new List<object>();
              if (result.Success)
              {
                  foreach (var body in result.ModifiedBodies)
                  {
                      objects.Add(RemoveWrapper(body));
                  }
              }
              return objects;
          }

          private IEnumerable<object> AddUI(FacetConvertResult result)
          {
              List<object> objects = new List<object>();
              if (result.Success)
              {
                  // Like the fix results, each created body adds exactly one entry without further
                  // expansion.
                  foreach (var body in result.CreatedBodies)
                  {
                      objects.Add(RemoveWrapper(body));
                  }
              }
              return objects;
          }

        private IEnumerable<object> AddUI(CalculateProjectedAreaResult result)
        {
            // A successful result that has no Plane still yields an empty list.
            if (result.Success && result.Plane != null)
            {
                // The cast to object forces the call to bind to the AddUI overload that takes
                // object, not to an overload typed for the plane.
                return AddUI((object)RemoveWrapper(result.Plane));
            }
            return new List<object>();
        }

        private IEnumerable<object> AddUI(FacetIntersectResult result)
        {
            List<object> objects = new List<object>();
            if (result.Success)
            {
                return AddUI(RemoveWrapper(result.CreatedBody));
            }
            return objects;
        }

        private IEnumerable<object> AddUI(FacetMergeResult result)
        {
            List<object> objects = new List<object>();
            if (result.Success)
            {
                return AddUI(RemoveWrapper(result.CreatedBody));
            }
            return objects;
        }

        private IEnumerable<object> AddUI(FacetShellResult result)
        {
            List<object> objects = new List<object>();
            if (result.Success)
            {
                // Unlike FacetConvertResult, each created body here is expanded through AddUI, and
                // all of those outputs are appended.
                foreach (var body in result.CreatedBodies)
                {
                    objects.AddRange(AddUI(RemoveWrapper(body)));
                }
            }
            return objects;
        }
    }
}
