using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Sketch
{
    /// <summary>
    /// Splitting a sketch curve at the points where others cross it (TrimHelper.SplitOne, the step of the sketch's
    /// trim-away that cuts the curve; the crossings themselves come from the modeler).
    /// </summary>
    public class TrimAwayTests
    {
        static ICurveEvaluation[] At(ITrimmedCurve curve, params double[] parameters)
        {
            return parameters.Select(p => (ICurveEvaluation)new ParamPoint(curve, p)).ToArray();
        }

        [Fact]
        public void ALineSplitsIntoThePiecesBetweenItsCrossings()
        {
            ITrimmedCurve line = TrimmedCurve.Create(Line.Create(Point3D.Origin, Direction.DirX), new Interval(0, 10));

            Assert.True(TrimHelper.SplitOne(line, At(line, 7, 3, 10), out IList<ITrimmedCurve> pieces));

            Assert.Equal(new[] { 3.0, 4.0, 3.0 }, pieces.Select(c => System.Math.Round(c.Length, 9)));
            Assert.Equal(new Point3D(3, 0, 0), pieces[1].StartPoint);
            Assert.Same(line, TrimHelper.SplitOne(line, At(line, 10), out pieces) ? pieces.Single() : null);
        }

        [Fact]
        public void AWholeCircleSplitTheSuperSketchWayIsNotCutAtItsSeam()
        {
            ITrimmedCurve circle = TrimmedCurve.Create(new Circle(Point3D.Origin, Direction.DirZ, 1));
            double quarter = System.Math.PI / 2;

            Assert.True(TrimHelper.SplitOne(circle, At(circle, quarter, 3 * quarter), false, out IList<ITrimmedCurve> seamCut));
            Assert.True(TrimHelper.SplitOne(circle, At(circle, quarter, 3 * quarter), true, out IList<ITrimmedCurve> halves));

            Assert.Equal(3, seamCut.Count);
            Assert.Equal(2, halves.Count);
            Assert.All(halves, c => Assert.Equal(System.Math.PI, c.Length, 9));
            Assert.Equal(new Point3D(0, -1, 0), halves[1].StartPoint);
        }
    }
}
