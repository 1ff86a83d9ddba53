using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Geometry
{
    public class BoxAndIntervalTests
    {
        [Fact]
        public void BoxHoldsItsPointsAndUnitesWithOthers()
        {
            var box = new Box(new Point3D(2, 0, 1), new Point3D(0, 3, -1));

            Assert.Equal(new Point3D(0, 0, -1), box.Minimum);
            Assert.Equal(new Point3D(2, 3, 1), box.Maximum);
            Assert.Equal(new Point3D(1, 1.5, 0), box.Center);
            Assert.True(box.Contains(new Point3D(2 + Accuracy.LengthAccuracy / 2, 3, 1)));
            Assert.False(box.Contains(new Point3D(2.001, 3, 1)));

            var other = new Box(new Point3D(5, 5, 5));
            Box union = Box.Unite(box, other);
            Assert.Equal(new Box(new Point3D(0, 0, -1), new Point3D(5, 5, 5)), union);
            Assert.True(union.Contains(box));
            Assert.False(box.Contains(union));
            Assert.Equal(union, box.Include(new Point3D(5, 5, 5)));
            Assert.Equal(new Box(new Point3D(1, 1, 0), new Point3D(2, 3, 1)),
                Box.Intersect(box, new Box(new Point3D(1, 1, 0), new Point3D(9, 9, 9))));
            Assert.Equal(new Point3D(0, 3, 1), box.GetCorner(BoxSide.Min, BoxSide.Max, BoxSide.Max));
            Assert.Equal(new Point3D(2, 0, 0), box.GetCorner2D(BoxSide.Right, BoxSide.Bottom));
        }

        [Fact]
        public void BoxTransformsByAllItsCornersAndClipsALine()
        {
            var unit = new Box(Point3D.Origin, new Point3D(1, 1, 1));
            double h = System.Math.Sqrt(0.5);
            Matrix turn45 = Matrix.CreateRotation(new Direction(1, 1, 0), new Direction(-1, 1, 0));

            Assert.Equal(new Box(new Point3D(-h, 0, 0), new Point3D(h, 2 * h, 1)), turn45 * unit);
            Assert.True((turn45 * Box.Empty).IsEmpty);
            Assert.Equal(new Box(Point3D.Origin, new Point3D(3, 1, 1)), unit + new Point3D(3, 0, 0));

            var box = new Box(Point3D.Origin, new Point3D(4, 2, 2));
            Assert.True(box.Intersect(new Line(new Point3D(5, 1, 1), new Direction(-1, 0, 0)), out double low, out double high));
            Assert.Equal(1, low, 6);
            Assert.Equal(5, high, 6);
            Assert.True(box.Intersect(new Line(new Point3D(0, 0, 0), new Direction(1, 1, 1)), out low, out high));
            Assert.Equal(0, low, 6);
            Assert.Equal(2 * System.Math.Sqrt(3), high, 6);
            Assert.False(box.Intersect(new Line(new Point3D(-1, 3, 1), Direction.DirX), out low, out high));
            Assert.False(box.Intersect(new Line(new Point3D(0, 3, 1), new Direction(1, 1, 0)), out low, out high));
        }

        [Fact]
        public void EmptyBoxHoldsNothingAndLeavesAUnionUnchanged()
        {
            var box = new Box(new Point3D(0, 0, 0), new Point3D(1, 1, 1));

            Assert.True(new Box(new Point3D[0]).IsEmpty);
            Assert.False(Box.Empty.Contains(Point3D.Origin));
            Assert.True(box.Contains(Box.Empty));
            Assert.Equal(box, Box.Unite(Box.Empty, box));
            Assert.Equal(box, Box.Unite(box, Box.Empty));
            Assert.True(Box.Intersect(box, new Box(new Point3D(2, 2, 2))).IsEmpty);
            Assert.True(Box.Empty.Inflate(1).IsEmpty);
            Assert.Equal(new Box(new Point3D(-1, -1, -1), new Point3D(2, 2, 2)), box.Inflate(1));
        }

        [Fact]
        public void IntervalSpanProportionAndContainment()
        {
            var interval = new Interval(2, 6);

            Assert.Equal(4, interval.Span);
            Assert.Equal(-4, interval.Reverse.Span);
            Assert.Equal(2, interval.Reverse.Low);
            Assert.Equal(6, interval.Reverse.High);
            Assert.Equal(3, interval[0.25]);
            Assert.Equal(0.75, interval.GetProportion(5));
            Assert.True(interval.Contains(6 + Accuracy.LengthAccuracy / 2));
            Assert.False(interval.Contains(6.001));
            Assert.True(interval.Contains(6.001, 0.01));
            Assert.False(Interval.Empty.Contains(0));
            Assert.Equal(new Interval(1, 4), Interval.CreatePositive(4, 1));
        }

        [Fact]
        public void IntervalsUniteIntersectAndCompareWithinTolerance()
        {
            var a = new Interval(0, 2);
            var b = new Interval(1, 5);

            Assert.Equal(new Interval(0, 5), Interval.Unite(a, b));
            Assert.Equal(a, Interval.Unite(a, Interval.Empty));
            Assert.Equal(new Interval(1, 2), Interval.Intersect(a, b));
            Assert.True(Interval.Intersect(a, new Interval(3, 4)).IsEmpty);
            Assert.Equal(new Interval(2.05), Interval.Intersect(a, new Interval(2.1, 4), 0.2));
            Assert.Equal(new Interval(-1, 2), Interval.Include(a, -1));
            Assert.Equal(new Interval(3, 7), 1 + 2 * new Interval(1, 3));
            Assert.True(a.SameAs(new Interval(Accuracy.LengthAccuracy / 2, 2)));
            Assert.False(a.SameAs(new Interval(0, 2.001)));
            Assert.True(Interval.Empty == Interval.Empty);
            Assert.True(Interval.Empty != a);
        }

        [Fact]
        public void IntervalSetsUniteIntersectSubtractAndComplement()
        {
            var closed = new Parameterization(ParamForm.Closed, ParamType.Linear, new Bounds<double?>(0, 10));
            var a = new IntervalSet(closed, new[] { new Interval(0, 2), new Interval(4, 1), new Interval(6, 8) });
            var b = new IntervalSet(closed, new Interval(3, 7));

            Assert.Equal(new[] { new Interval(0, 4), new Interval(6, 8) }, a.Unite().Intervals);
            Assert.Equal(new[] { new Interval(3, 4), new Interval(6, 7) }, (a & b).Intervals);
            Assert.Equal(new[] { new Interval(0, 3), new Interval(7, 8) }, (a - b).Intervals);
            Assert.Equal(new[] { new Interval(4, 6), new Interval(8, 10) }, (!a).Intervals);
            Assert.True(a.Contains(4 + Accuracy.LengthAccuracy / 2));
            Assert.False(a.Contains(5));

            var circle = new Parameterization(ParamForm.Periodic, ParamType.Circular, new Bounds<double?>(0, 2 * System.Math.PI));
            var arc = new IntervalSet(circle, new Interval(5, 7));
            Assert.Equal(new[] { new Interval(7, 5 + 2 * System.Math.PI) }, (!arc).Intervals);
            Assert.True(new Interval(5, 7).Contains(0.5, circle));
            Assert.False(new Interval(5, 7).Contains(1.5, circle));
        }

        [Fact]
        public void ASymmetricOffsetOnAReversedIntervalGivesBackItsParameter()
        {
            var reversed = new Interval(6, 2);

            Assert.Equal(8, new SymmetricIntervalOffset(reversed, 8).GetParameter(reversed), 9);
            Assert.Equal(1, new SymmetricIntervalOffset(reversed, 1).GetParameter(reversed), 9);
        }

        [Fact]
        public void AScaledStartOffsetStaysMeasuredFromTheStart()
        {
            var interval = new Interval(2, 6);
            IIntervalOffset scaled = new StartIntervalOffset(interval, 3).CreateTransformedCopy(Matrix.CreateScale(2));

            Assert.Equal(4, scaled.GetParameter(interval), 9);
        }
    }
}
