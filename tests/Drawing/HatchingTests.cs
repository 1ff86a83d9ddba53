using System.Linq;
using OblaLio.Hatching;
using Xunit;

namespace OblaLio.Tests.Drawing
{
    public class HatchingTests
    {
        static Loop Square(double min, double max, bool clockwise)
        {
            var corners = new[] { new Point(min, min), new Point(max, min), new Point(max, max), new Point(min, max) };
            if (clockwise)
                corners = corners.Reverse().ToArray();
            return new Loop(new Polyline(corners.Concat(new[] { corners[0] })));
        }

        [Fact]
        public void ParallelHatchOfASquareWithAHoleStopsAtTheHole()
        {
            var boundary = new Boundary(new[] { Square(0, 10, false), Square(3, 7, true) });

            var rows = boundary.HatchParallel(new Point(0, 0.5), new Direction(1, 0), 1).ToList();

            Assert.Equal(10, rows.Count);
            foreach (var row in rows)
            {
                double y = row[0].Start.Y;
                Assert.All(row, line => Assert.Equal(y, line.End.Y, 9));
                double covered = row.Sum(line => System.Math.Abs(line.End.X - line.Start.X));
                bool throughHole = y > 3 && y < 7;
                Assert.Equal(throughHole ? 2 : 1, row.Count);
                Assert.Equal(throughHole ? 6 : 10, covered, 9);
            }
        }

        [Fact]
        public void ZeroSpacingGivesNoHatch()
        {
            var boundary = new Boundary(new[] { Square(0, 10, false) });

            Assert.Empty(boundary.HatchParallel(new Point(0, 0), new Direction(1, 0), 0));
        }
    }
}
