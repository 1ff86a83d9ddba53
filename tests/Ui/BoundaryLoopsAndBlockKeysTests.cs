using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Hatching;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Coincident loops are refused by TryClassifyLoops with false, not an
    /// exception (Boundary); triangular points fill strips where the later grid has more rows; a
    /// loop finds a box inside it and clips a polyline that crosses it; loops without a parent or
    /// with a given turning split without throwing (Loop); block edge and face keys of distinct
    /// vertex sets differ (BlockEdgeTable, BlockFaceTable).
    /// </summary>
    public class BoundaryLoopsAndBlockKeysTests
    {
        static Loop Rect(double x0, double y0, double x1, double y1)
        {
            return new Loop(new Polyline(new[] { new Point(x0, y0), new Point(x1, y0), new Point(x1, y1), new Point(x0, y1), new Point(x0, y0) }));
        }

        [Fact]
        public void CoincidentLoopsAreNotClassified()
        {
            ICollection<Loop> outers, inners;
            Assert.False(Boundary.TryClassifyLoops(new List<Loop> { Rect(0, 0, 10, 10), Rect(0, 0, 10, 10) }, out outers, out inners));
        }

        [Fact]
        public void TriangularPointsFillStripsWhereTheLaterGridHasMoreRows()
        {
            double d = System.Math.Sqrt(3);
            var boundary = new Boundary(new[] { Rect(0, 6 * d - 0.3, 10, 6 * d + 0.3), Rect(0, 3 * d - 0.3, 10, 3 * d + 0.3), Rect(0, d - 0.3, 10, d + 0.3) });

            Assert.Equal(3, boundary.HatchTriangularPoints(new Point(0, 0), new Direction(1, 0), 2, 2).Count);
        }

        [Fact]
        public void ALoopFindsABoxInsideItAndClipsAPolylineThatCrossesIt()
        {
            var loop = Rect(0, 0, 10, 10);
            var crossing = new Polyline(Enumerable.Range(0, 12).Select(k => new Point(5 + k, 5)).ToArray());

            Assert.Equal(Containment.Inside, loop.GetContainment(new Box(new[] { new Point(2, 2), new Point(4, 4) })));
            Assert.Equal(10, loop.ClipPolyline(crossing).Single().Points.Last().X, 9);
        }

        [Fact]
        public void LoopsWithoutParentOrWithAGivenTurningSplit()
        {
            var figureEight = new Loop(new Polyline(new[] { new Point(0, 0), new Point(4, 4), new Point(4, 0), new Point(0, 4), new Point(0, 0) }));
            var zeroTurning = new Loop(Rect(0, 0, 1, 1).Polyline, 0);

            Assert.Equal(2, figureEight.SelfSplitLoopIntoValidLoops(0.001, false).Count);
            Assert.Single(zeroTurning.SelfSplitLoopIntoValidLoops(0.001, false));
        }

        [Fact]
        public void BlockKeysOfDistinctVertexSetsDiffer()
        {
            var edges = BlockEdgeTable.Create();
            var faces = BlockFaceTable.Create();

            Assert.True(edges.SetBlockEdge(1, 23, Fake.Of<IBlockEdge>((m, a) => null)));
            Assert.True(edges.SetBlockEdge(12, 3, Fake.Of<IBlockEdge>((m, a) => null)));
            Assert.True(faces.SetBlockFace(new[] { 1, 2, 3, 456 }, Fake.Of<IBlockFace>((m, a) => null)));
            Assert.True(faces.SetBlockFace(new[] { 56, 34, 2, 1 }, Fake.Of<IBlockFace>((m, a) => null)));
        }
    }
}
