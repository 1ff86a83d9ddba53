using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Modeler
{
    public class PointGrouperTests
    {
        sealed class Spot : IHasPosition
        {
            public Spot(double x, double y, double z) { Position = new Point3D(x, y, z); }
            public Point3D Position { get; }
        }

        [Fact]
        public void PointsWithinToleranceBecomeOneVertexAtTheirAverage()
        {
            var near1 = new Spot(0, 0, 0);
            var near2 = new Spot(0.25, 0, 0);
            var far = new Spot(4, 0, 0);

            List<PointGrouper<Spot>.Vertex> groups = PointGrouper<Spot>.Group(new[] { far, near2, near1 }, 0.5, null);

            Assert.Equal(2, groups.Count);
            Assert.Equal(new Point3D(0.125, 0, 0), groups[0].Position);
            Assert.Equal(new[] { near1, near2 }, groups[0].PositionSources);
            Assert.Equal(new Point3D(4, 0, 0), groups[1].Position);
            Assert.Equal(new[] { far }, groups[1].PositionSources);
        }
    }
}
