using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Geometry
{
    public class OrientedBoxTests
    {
        // A frame at (10, 0, 0) turned a quarter about Z: local X runs along world Y, local Y
        // against world X.
        static readonly Frame Turned = new Frame(new Point3D(10, 0, 0), Direction.DirY, -Direction.DirX);

        static void AssertNear(Point3D expected, Point3D actual)
        {
            Assert.True((expected - actual).Magnitude < 1e-9, $"expected {expected}, got {actual}");
        }

        [Fact]
        public void BoxIsMeasuredInItsFrameAndShownInWorld()
        {
            var box = new OrientedBox(new Box(Point3D.Origin, new Point3D(2, 4, 6)), Turned);

            AssertNear(new Point3D(8, 1, 3), box.Center);
            Assert.Contains(box.Corners, c => (c - new Point3D(6, 2, 6)).Magnitude < 1e-9);
            Assert.Equal(8, box.Corners.Distinct().Count());
            Assert.Equal(24, box.EdgePolyline.Count);
            AssertNear(new Point3D(10, 2, 0), box.GetCorner2D(BoxSide.Max, BoxSide.Min));

            Assert.True(OrientedBox.Empty.IsEmpty);
            Assert.False(box.IsEmpty);
            // An empty box has no centre of its own: its frame origin stands for it.
            AssertNear(Turned.Origin, new OrientedBox(Box.Empty, Turned).Center);
        }

        [Fact]
        public void UnionKeepsTheFirstFrameAndInflateGrowsEverySide()
        {
            var first = new OrientedBox(new Box(Point3D.Origin, new Point3D(1, 1, 1)), Turned);
            var second = new OrientedBox(new Box(new Point3D(3, -2, 0), new Point3D(4, 0, 1)), Turned);

            OrientedBox union = first + second;
            Assert.Same(Turned, union.Frame);
            Assert.Equal(new Box(new Point3D(0, -2, 0), new Point3D(4, 1, 1)), union.Box);
            Assert.Same(first, first + OrientedBox.Empty);
            Assert.Same(first, OrientedBox.Empty + first);

            // A box in the world frame is carried into the first box's frame: world (10, 5, 0)
            // lies at local (5, 0, 0).
            OrientedBox mixed = first + new OrientedBox(new Box(new Point3D(10, 5, 0)), Frame.World);
            Assert.Same(Turned, mixed.Frame);
            AssertNear(new Point3D(5, 1, 1), mixed.Box.Max);
            AssertNear(Point3D.Origin, mixed.Box.Min);

            OrientedBox grown = first.Inflate(0.5);
            Assert.Same(Turned, grown.Frame);
            Assert.Equal(new Box(new Point3D(-0.5, -0.5, -0.5), new Point3D(1.5, 1.5, 1.5)), grown.Box);
            AssertNear(first.Center, grown.Center);
            Assert.True(OrientedBox.Empty.Inflate(1).IsEmpty);
        }

        [Fact]
        public void ExactBoxSpansTheExtremePointsAlongTheDirections()
        {
            var points = new PointSet(new Point3D(0, 0, 0), new Point3D(2, 2, 0), new Point3D(0, 2, 1));
            var dirX = new Direction(1, 1, 0);
            var dirY = new Direction(-1, 1, 0);
            double r2 = System.Math.Sqrt(2);

            Assert.True(OrientedBox.TryGetExactOrientedBox(points, null, dirX, dirY, Direction.DirZ, out OrientedBox box));
            AssertNear(new Point3D(2 * r2, r2, 1), box.Box.Max);
            AssertNear(Point3D.Origin, box.Box.Min);
            AssertNear(new Point3D(0.5, 1.5, 0.5), box.Center);
            Assert.True((box.Frame.DirX - dirX).Magnitude < 1e-9);

            // Measured from another origin the box moves in its frame, not in the world.
            Assert.True(OrientedBox.TryGetExactOrientedBox(points, new Point3D(1, 0, 0), dirX, dirY, Direction.DirZ, out OrientedBox shifted));
            AssertNear(new Point3D(1, 0, 0), shifted.Frame.Origin);
            AssertNear(box.Center, shifted.Center);

            Assert.False(OrientedBox.TryGetExactOrientedBox(new PointSet(), null, dirX, dirY, Direction.DirZ, out OrientedBox none));
            Assert.True(none.IsEmpty);
        }

        /// <summary>Finite points whose extreme point along a direction is the farthest one.</summary>
        class PointSet : IHasExtremePoints
        {
            readonly Point3D[] points;

            public PointSet(params Point3D[] points)
            {
                this.points = points;
            }

            public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
            {
                extremePoint = points.OrderByDescending(p => Vector.Dot(p - Point3D.Origin, dir1)).FirstOrDefault();
                return points.Length != 0;
            }

            public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
            {
                return TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);
            }

            public Box GetBoundingBox(Matrix trans)
            {
                return new Box(trans, points);
            }
        }
    }
}
