using System;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// In the geometry kernel: a circle whose plane crosses
    /// a plane but which misses it (Plane), spline data projected onto a plane (BSplineData), a
    /// reversed polygon (Polygon) and the curvature of an ellipse (EllipseEvaluation).
    /// </summary>
    public class KernelPlaneSplinePolygonAndEllipseTests
    {
        [Fact]
        public void ACircleThatMissesAPlaneMeetsItNowhere()
        {
            var plane = new Plane(Point3D.Origin, Direction.DirX, Direction.DirY);

            Assert.Empty(plane.IntersectLineOrCircle(new Circle(new Point3D(0, 0, 5), Direction.DirX, Direction.DirZ, 1)));
        }

        [Fact]
        public void ProjectingSplineDataOntoAPlaneLeavesTheOriginalPoints()
        {
            var data = new BSplineData { VertexDimension = 3, VertexArray = new double[] { 0, 0, 1, 1, 0, 2 } };

            BSplineData projected = data.TryProjectToPlane(new Plane(Point3D.Origin, Direction.DirX, Direction.DirY));

            Assert.Equal(new double[] { 0, 0, 1, 1, 0, 2 }, data.VertexArray);
            Assert.Equal(0, projected.VertexArray[5], 9);
        }

        [Fact]
        public void AReversedPolygonKeepsItsSize()
        {
            var square = new Polygon(Point3D.Origin, Direction.DirX, Direction.DirY, 1, 4);

            Assert.Equal(1, ((IPolygon)square.Reverse).InnerRadius, 9);
        }

        [Fact]
        public void AnEllipsesCurvatureIsTheProductOfItsRadiiOverTheCubedSpeed()
        {
            var ellipse = new Ellipse(Point3D.Origin, Direction.DirX, Direction.DirY, 2, 1);

            // At 45 degrees the squared speed is 4 / 2 + 1 / 2 = 2.5.
            Assert.Equal(2 / Math.Pow(2.5, 1.5), ellipse.Evaluate(Math.PI / 4).Curvature, 9);
        }
    }
}
