/*
 * Turns OblaLio geometry and System.Numerics vectors into Apollo calculator domains by handing
 * each one to ApolloCalculatorDomainFactory. Each overload either reshapes its input and calls a
 * sibling overload, or forwards straight to the factory. The Point3D path keeps double precision.
 * The polyline path and the Point3D/Direction plane path cast every coordinate to float. Surface
 * and part locations are wrapped by ApolloLocationHelper before the factory sees them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using ApolloAdapter;
using OblaLio.Geometry;

namespace OblaLio.SpecialResultsFoundation
{
    /// <summary>
    /// Helper for creating Apollo calculator domains.
    /// </summary>
    public static class ApolloCalculatorDomainHelper
    {
        /// <summary>
        /// Passes the coordinates on as doubles, so no single-precision rounding happens here.
        /// </summary>
        public static IApolloPointDomain CreatePointCalcDomain(Point3D point)
        {
            return CreatePointCalcDomain(point.X, point.Y, point.Z);
        }

        public static IApolloPointDomain CreatePointCalcDomain(Vector3 vector)
        {
            return ApolloCalculatorDomainFactory.CreatePointCalcDomain(vector);
        }

        public static IApolloPointDomain CreatePointCalcDomain(double x, double y, double z)
        {
            return ApolloCalculatorDomainFactory.CreatePointCalcDomain(x, y, z);
        }

        public static IApolloPolylineDomain CreatePolyLineCalcDomain(IList<Point3D> points)
        {
            // Each point becomes a float Vector3 in list order. A value such as 0.1 is stored as
            // the nearest float, so coordinates can shift slightly. An empty list gives an empty
            // polyline input.
            List<Vector3> apolloVectors = points
                .Select(p => new Vector3((float)p.X, (float)p.Y, (float)p.Z))
                .ToList();
            return ApolloCalculatorDomainFactory.CreatePolyLineCalcDomain(apolloVectors);
        }

        public static IApolloPolylineDomain CreatePolyLineCalcDomain(IList<Vector3> apolloVectors)
        {
            return ApolloCalculatorDomainFactory.CreatePolyLineCalcDomain(apolloVectors);
        }

        public static IApolloPlaneDomain CreatePlaneCalcDomain(IPlane plane)
        {
            // The plane's DirZ is used as the normal.
            return CreatePlaneCalcDomain(plane.Origin, plane.DirZ);
        }

        public static IApolloPlaneDomain CreatePlaneCalcDomain(Point3D origin, Direction normal)
        {
            return CreatePlaneCalcDomain(
                new Vector3((float)origin.X, (float)origin.Y, (float)origin.Z),
                new Vector3((float)normal.X, (float)normal.Y, (float)normal.Z));
        }

        public static IApolloPlaneDomain CreatePlaneCalcDomain(Vector3 origin, Vector3 normal)
        {
            return ApolloCalculatorDomainFactory.CreatePlaneCalcDomain(origin, normal);
        }

        /// <summary>
        /// Locations are wrapped before the factory call.
        /// </summary>
        public static IApolloSurfaceDomain CreateSurfaceCalcDomain(IEnumerable<IApolloSurfaceLocation> surfaceLocations)
        {
            return ApolloCalculatorDomainFactory.CreateSurfaceCalcDomain(
                ApolloLocationHelper.GetSurfaceLocationWrappers(surfaceLocations));
        }

        public static IApolloPartDomain CreatePartCalcDomain(IEnumerable<IApolloPartLocation> partLocations)
        {
            return ApolloCalculatorDomainFactory.CreatePartCalcDomain(
                ApolloLocationHelper.GetPartLocationWrappers(partLocations));
        }

        public static IApolloVolumeDomain CreateVolumeCalcDomain()
        {
            return ApolloCalculatorDomainFactory.CreateVolumeCalcDomain();
        }
    }
}
