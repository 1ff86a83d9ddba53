using System;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Geometry
{
    public class VectorAndPointTests
    {
        [Fact]
        public void PointAndVectorArithmeticKeepsEachCoordinateApart()
        {
            var a = new Point3D(1, 2, 3);
            var b = new Point3D(4, 6, 3);

            Vector d = b - a;
            Assert.Equal(new[] { 3.0, 4.0, 0.0 }, new[] { d.X, d.Y, d.Z });
            Assert.Equal(b, a + d);
            Assert.Equal(a, b - d);
            Assert.Equal(new Vector(6, 8, 0), 2 * d);
            Assert.Equal(new Vector(1.5, 2, 0), d / 2);
            Assert.Equal(new Vector(-3, -4, 0), -d);
            Assert.Equal(new Point3D(2.5, 4, 3), Point3D.GetMidPoint(a, b));
            Assert.Equal(Point3D.GetMidPoint(a, b), 0.5 * a + 0.5 * b);
            Assert.Equal(5, Point3D.GetDistanceOfTwoPoints(a, b), 12);
        }

        [Fact]
        public void DotCrossAndTripleProductFollowTheRightHandRule()
        {
            var x = new Vector(1, 0, 0);
            var y = new Vector(0, 1, 0);
            var v = new Vector(1, 2, 3);
            var w = new Vector(4, 5, 6);

            Assert.Equal(32, Vector.Dot(v, w), 12);
            Assert.Equal(new Vector(0, 0, 1), Vector.Cross(x, y));
            Assert.Equal(new Vector(0, 0, -1), Vector.Cross(y, x));
            Assert.Equal(new Vector(-3, 6, -3), Vector.Cross(v, w));
            Assert.Equal(0, Vector.Dot(Vector.Cross(v, w), v), 12);
            Assert.Equal(1, Vector.Tripple(x, y, new Vector(0, 0, 1)), 12);
        }

        [Fact]
        public void LengthDirectionAndComponentsOfAVector()
        {
            var v = new Vector(3, 0, 4);

            Assert.Equal(25, v.MagnitudeSquared, 12);
            Assert.Equal(5, v.Magnitude, 12);
            Assert.True(v.IsLength(5));
            Direction dir = v.Direction;
            Assert.Equal(0.6, dir.X, 12);
            Assert.Equal(0.8, dir.Z, 12);
            v.Decompose(out Direction d2, out double length);
            Assert.Equal(5, length, 12);
            Assert.Equal(v, length * new Vector(d2));

            Assert.Equal(new Vector(3, 0, 0), v.GetComponent(Direction.DirX));
            Assert.Equal(new Vector(0, 0, 4), v.RemoveComponent(Direction.DirX));
            Assert.Equal(-4, v.GetProjection(new Direction(0, 0, -2)), 12);

            Assert.True(Vector.TryGetAngleBetween(new Vector(1, 0, 0), new Vector(1, 1, 0), out double angle));
            Assert.Equal(Math.PI / 4, angle, 12);
            Assert.False(Vector.TryGetAngleBetween(Vector.Zero, v, out angle));
        }

        [Fact]
        public void PointsAndVectorsCompareEqualWithinLengthAccuracy()
        {
            double tol = Accuracy.LengthAccuracy;
            var p = new Point3D(1, 1, 1);

            Assert.True(p == new Point3D(1 + tol / 2, 1, 1));
            Assert.True(p != new Point3D(1 + 2 * tol, 1, 1));
            Assert.True(new Vector(0, tol / 2, 0).IsZero);
            Assert.False(new Vector(0, 2 * tol, 0).IsZero);
            Assert.True(new Vector(1, 0, 0) == new Vector(1, tol / 2, 0));
            Assert.True(new Vector(1, 0, 0) != new Vector(1, 2 * tol, 0));
            Assert.True(Accuracy.LengthIsZero(tol));
            Assert.False(Accuracy.LengthIsPositive(tol));
            Assert.True(Accuracy.EqualLengths(1, 1 + tol / 2));
            Assert.Equal(0, Accuracy.CompareLength(1, 1 + tol / 2));
            Assert.Equal(-1, Math.Sign(Accuracy.CompareLength(1, 1 + 2 * tol)));
        }
    }
}
