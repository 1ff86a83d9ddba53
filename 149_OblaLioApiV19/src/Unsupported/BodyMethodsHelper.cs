using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;

using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;

using OblaLio.Commands;

using OblaLio.Modeler;

namespace OblaLio.Api.V19.Unsupported
{
  internal static class BodyMethodsHelper
  {
    #region Internal

    #region General

    /// <summary>
    /// Project a set of planar curves on a set of faces
    /// </summary>
    public static ICollection<OblaLio.Geometry.ITrimmedCurve> ProjectPlanarLines(ICollection<IFace> targetFaces,
                                                                                    ICollection<OblaLio.Geometry.ITrimmedCurve>
                                                                                      trimmedCurves,
                                                                                    OblaLio.Geometry.Direction dir,
                                                                                    double distance,
                                                                                    OblaLio.Api.V19.Geometry.Plane planeHint)
    {
      OblaLio.Geometry.IPlane plane;
      OblaLio.Modeler.IBodyWithFaces body;

      // Check if targetFaces are childeren of the same body and get that body
      if (!OblaLio.Collections.CollectionHelper.TryGetCommonNonNullValue(targetFaces, o => o.Body, out body))
        throw new ArgumentException("Faces are not of the same body.");

      // Cast to ISolidBody, ProjectLinesOnBody(for timebox we can use FillBody but
      // for neartest search every body gets solidified and it is again ISolidBody)
      var solidBody = body as OblaLio.Modeler.ISolidBody;

      // Only solid bodies can be projected onto; sheet bodies land here.
      if (solidBody == null)
        throw new ArgumentException("Could not get parent body/");

      if (planeHint != null)
      {
        plane = OblaLio.Api.V19.Geometry.Plane.Unwrap("planeHint", planeHint);

        // The projection direction must be parallel to the plane normal; the sign does not matter.
        if (!dir.IsParallelTo(plane.DirZ))
          throw new ArgumentException("Provided direction is not normal to privided plane");

        if (trimmedCurves.Any(c => c.Geometry is OblaLio.Geometry.IPointCurve && !plane.ContainsPoint(c.StartPoint) ||
                                  !(c.Geometry is OblaLio.Geometry.IPointCurve) && !plane.ContainsCurve(c)))
          throw new ArgumentException("Provided plane does not contain all provided curves");
      }
      else if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(trimmedCurves, out plane))
        throw new ArgumentException("Curves are not planar");

      var projDir = dir;

      // Polygons are split into their single segments before projection.
      trimmedCurves = OblaLio.Commands.ProjectToSolidHelper.SeparatePolygonSubCurves(trimmedCurves);

      // First project all the curves on the face to get an intersection info
      // and which part of edge needs to be kept
      List<OblaLio.Geometry.ITrimmedCurve> usedCurves = new List<OblaLio.Geometry.ITrimmedCurve>();

      // Only the target faces are copied, so the projection cannot hit other faces; the copy is
      // disposed when the block ends.
      using (var bodyCopy = ((OblaLio.Modeler.ISolidBodyInternal)solidBody).CopyFaces(targetFaces, null))
      {
        var projection = OblaLio.Modeler.DefaultModeler.Modeler.ProjectLinesOnBody(trimmedCurves, projDir, distance, bodyCopy);

        // An empty projection returns the shared empty list, not a new one.
        if (projection == null || !projection.Any())
          return OblaLio.Collections.EmptyList<OblaLio.Geometry.ITrimmedCurve>.Default;

        // Try to remove cases of cone caps
        //
        // We need this because of the way operation is performed which is in n steps:
        // 1. Split the disk on the edge of the cone
        // 2. Take the center part of the disk (the part which is not intersecting the cone)
        // 3. Split the cone by the disk
        // 4. Take the piece of the cone which does not intersect the cap

        // body copy has to have more the 1 face too
        if (!OblaLio.IncubatorOptions.SortProjection)
        {
          // Each pair holds a projected curve (First) and the face it landed on (Second).
          foreach (var pair in projection)
          {
            // Projected curves of length zero within tolerance are dropped in both branches.
            if (!OblaLio.Geometry.Accuracy.EqualLengths(pair.First.Length, 0))
            {
              if (((OblaLio.Modeler.IBodyWithFacesInternal)bodyCopy).Faces.Count > 1)
              {
                // Find the point on the projected curve which is not on the edge
                // (not so hard since this is the only one which does not have 0 length)
                var midPoint = pair.First.MidPoint;
                
                // The normal is taken at the projected midpoint and flipped for reversed faces, so
                // it points out of the solid.
                var normalDir = pair.Second.ProjectPoint(midPoint).Normal;

                if (pair.Second.IsReversed)
                  normalDir = -normalDir;

                // Cases of cone caps getting projected can be spoted by butting the projected edge normal
                // and original direction angle
                if ((normalDir * dir) < 0)
                  usedCurves.Add(OblaLio.Geometry.TrimmedCurve.Create(pair.First, OblaLio.Geometry.Matrix.Identity));
              }
              else
              {
                usedCurves.Add(OblaLio.Geometry.TrimmedCurve.Create(pair.First, OblaLio.Geometry.Matrix.Identity));
              }
            }
          }
        }
        else
        {
          // With sorted projection on, every curve that is not of zero length is kept, with no
          // check of face direction.
          foreach (var pair in projection)
          {
            if (!OblaLio.Geometry.Accuracy.EqualLengths(pair.First.Length, 0))
              usedCurves.Add(OblaLio.Geometry.TrimmedCurve.Create(pair.First, OblaLio.Geometry.Matrix.Identity));
          }
        }

        ((IDisposable)projection.First().First.Body).Dispose();
      }
      return usedCurves;
    }
    #endregion
    #endregion
  }
}
