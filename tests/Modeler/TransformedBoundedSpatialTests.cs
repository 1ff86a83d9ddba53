using OblaLio.Geometry;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Modeler
{
    public class TransformedBoundedSpatialTests
    {
        sealed class Dot : IBoundedSpatial
        {
            readonly Point3D position;
            public Dot(Point3D position) { this.position = position; }
            public Box GetBoundingBox(Matrix trans) { return new Box(trans * position); }
            public Point3D ProjectPoint(Point3D point) { return position; }
            public bool ContainsPoint(Point3D point) { return point == position; }
            public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
            {
                extremePoint = position;
                return true;
            }
            public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
            {
                return TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);
            }
        }

        [Fact]
        public void TheOriginalIsQueriedInItsOwnFrameAndAnsweredInPlace()
        {
            var placed = new TransformedBoundedSpatial(new Dot(new Point3D(1, 2, 3)), Matrix.CreateTranslation(10, 0, 0));

            Assert.Equal(new Point3D(11, 2, 3), placed.ProjectPoint(new Point3D(50, 50, 50)));
            Assert.True(placed.ContainsPoint(new Point3D(11, 2, 3)));
            Assert.False(placed.ContainsPoint(new Point3D(1, 2, 3)));
            Assert.True(placed.GetBoundingBox(Matrix.Identity).Contains(new Point3D(11, 2, 3)));
        }
    }
}
