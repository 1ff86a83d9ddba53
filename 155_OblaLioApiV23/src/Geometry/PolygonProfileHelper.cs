using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Validation runs through RemoteObject with read access on any thread.
    /// </summary>
    class PolygonProfileHelper : RemoteStatic
    {
        public void TestPointPlanarity(Plane plane, IList<Point> points)
        {
            // The checks run in this order: point count, coplanarity, then a match with the given
            // plane. Each failure throws ArgumentException.
            Task task = () =>
                {
					if (points.Count < 3)
						throw new ArgumentException("Need 3 or more points to define a polygon.");
					var facePlane = OblaLio.PlaneFactory.CreatePlaneFromPoints(Point.Unwrap("points", points));
					if (facePlane == null)
						throw new ArgumentException("Points are not coplanar.");
					if (!OblaLio.Geometry.Plane.Coincident(Plane.Unwrap("plane", plane), facePlane))
						throw new ArgumentException("Points are coplanar but do not lie on the specified plane.");
                };
            RemoteObject.Execute(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => task());
        }
    }
}
