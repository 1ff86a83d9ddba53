/*
 * Runs the body operations behind BodyMethods on the remote side. ProjectPlanarLines validates its
 * arguments on the calling side, then under read access unwraps the faces, curves and direction.
 * It passes them, with the plane hint still in public form, to
 * BodyMethodsHelper.ProjectPlanarLines and wraps the curves that come back. CreateFromFacets
 * unwraps the vertex list, asks the default modeler for solids built from facets and wraps them as
 * public bodies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;

using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Unsupported
{
    using OblaLio.Api.V19.Modeler;

    /// <summary>
    /// Utility body methods
    /// </summary>
    internal class UnsupportedBodyMethodsStatic : RemoteStatic
    {
        /// <summary>
        /// Project a set of planar curves on the set of faces
        /// </summary>
        public ICollection<ITrimmedCurve> ProjectPlanarLines(ICollection<Face> targetFaces,
                                                                ICollection<ITrimmedCurve> trimmedCurves,
                                                                Direction dir, double distance, Plane plane)
        {
            Argument.ObjectIsNotNull("targetFaces", targetFaces);
            Argument.CollectionIsNotEmpty<Face>("targetFaces", targetFaces);
            Argument.ObjectIsNotNull("trimmedCurves", trimmedCurves);
            Argument.CollectionIsNotEmpty<ITrimmedCurve>("trimmedCurves", trimmedCurves);
            // All checks run before any remote work, so null or empty faces or curves, or a zero
            // direction, fail at once.
            Argument.DirectionIsNotZero("dir", dir);

            // Example: a set of two lines and one PointCurve fails here with ArgumentException
            // before anything is unwrapped.
            if (trimmedCurves.Any(c => c.Geometry is PointCurve))
                throw new ArgumentException(
                    "ProjectPlanarLines(): trimmedCurves cannot contain PointCurves");

            return RemoteObject.Result<ICollection<ITrimmedCurve>>
              (RemoteObject.Access.Read,
               RemoteObject.UseThread.Any,
               () =>
               {
                   var targetFacesI = Face.Unwrap("targetFaces", targetFaces);
                   var curvesI = TrimmedCurve.Unwrap("trimmedCurves", trimmedCurves);
                   var dirI = Direction.Unwrap("dir", dir);

                   // The helper throws ArgumentException when the faces span different bodies or a
                   // non-solid body, when the direction does not lie along the hint plane's
                   // normal, or when the curves are not coplanar. It returns an empty list when
                   // nothing projects and drops zero-length results.
                   var internalProjections =
                     BodyMethodsHelper.ProjectPlanarLines(targetFacesI, curvesI, dirI, distance, plane);

                   return TrimmedCurve.Wrap(internalProjections);
               }); 
        }

        /// <summary>
        /// Creates a solid body from facets
        /// </summary>
        public ICollection<OblaLio.Api.V19.Modeler.Body> CreateFromFacets(IList<Point> vertices)
        {
            return RemoteObject.Result<IList<OblaLio.Api.V19.Modeler.Body>>
              (RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                    var verticesI = Point.Unwrap("vertices", vertices);
                    OblaLio.Modeler.IBodyRendering[] renderings;

                    return
                      OblaLio.Api.V19.Modeler.Body.Wrap(
                                                          (IList<OblaLio.Modeler.ISolidBody>)OblaLio.Modeler.DefaultModeler.Modeler
                                                                 .CreateSolidFromFacets(
                                                                                        verticesI.ToArray(), 1,
                                                                                        true, null, out renderings));
                    });
        }
    }
}
