using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Geometry
{
    public class SolverTests
    {
        [Fact]
        public void LinearSystemIsSolvedWithPivotingAndLeavesItsInputsAlone()
        {
            // A zero first pivot forces a row or column exchange.
            var matrix = new NMatrix(new double[,] { { 0, 2, 1 }, { 1, 1, 0 }, { 2, 0, 3 } });
            var rhs = new NVector(new double[] { 7, 3, 11 });

            foreach (var method in new[] { BSplineMath.SolutionMethod.PartialPivoting, BSplineMath.SolutionMethod.FullPivoting })
            {
                Assert.True(BSplineMath.SolveLinearSystem(method, matrix, rhs, out NVector x, out double determinant));
                Assert.Equal(new[] { 1.0, 2.0, 3.0 }, ((double[])x).Select(v => System.Math.Round(v, 10)));
                Assert.Equal(8, System.Math.Abs(determinant), 10);
            }
            Assert.Equal(0, matrix[0, 0]);
            Assert.Equal(7, rhs[0]);

            var singular = new NMatrix(new double[,] { { 1, 2 }, { 2, 4 } });
            Assert.False(BSplineMath.SolveLinearSystem(BSplineMath.SolutionMethod.FullPivoting, singular, new NVector(new double[] { 1, 2 }), out _, out _));
        }

        [Fact]
        public void MatrixProductTransposeAndColumnVectors()
        {
            var a = new NMatrix(new double[,] { { 1, 2, 3 }, { 4, 5, 6 } });
            NMatrix ata = a.Transpose * a;

            Assert.Equal(3, ata.Rows);
            Assert.Equal(3, ata.Columns);
            Assert.Equal(17, ata[0, 0]);
            Assert.Equal(22, ata[0, 1]);
            Assert.Equal(45, ata[2, 2]);
            double[,] damped = ata + 2 * NMatrix.Identity(3);
            Assert.Equal(19, damped[0, 0]);
            Assert.Equal(22, damped[0, 1]);

            var v = new NVector(new double[] { 1, -1 });
            var column = (NVector)(a.Transpose * (NMatrix)v);
            Assert.Equal(new[] { -3.0, -3.0, -3.0 }, (double[])column);
            Assert.Equal(27, column.MagnitudeSquared);
            Assert.Equal(new[] { 1.0, 0.0 }, (double[])(v + -(2 * v) + new NVector(new double[] { 2, -1 })));
        }

        [Fact]
        public void SkipListPointTableFindsPointsWithinAccuracyAndRemovesOnlyTheMatch()
        {
            var table = new SkipListPointTable<string>(4);
            for (int i = 0; i < 100; i++)
                table.Add(new Point3D(i, i % 7, -i), "p" + i);
            table.Add(new Point3D(5, 5, -5), "again");

            Assert.Equal(101, table.Count);
            Assert.Equal(new[] { "again", "p5" }, table.WalkValues(new Point3D(5, 5 + Accuracy.LengthAccuracy / 10, -5)).OrderBy(s => s));
            Assert.Empty(table.WalkValues(new Point3D(5, 5.001, -5)));

            Assert.False(table.Remove(new Point3D(5, 5, -5), "p6"));
            Assert.True(table.Remove(new Point3D(5, 5, -5), "p5"));
            Assert.Equal(new[] { "again" }, table.WalkValues(new Point3D(5, 5, -5)));
            Assert.Equal(100, table.Count);
            Assert.Equal(100, table.Select(pair => pair.Value).Distinct().Count());

            table.Clear();
            Assert.Equal(0, table.Count);
            Assert.Empty(table.WalkValues(new Point3D(5, 5, -5)));
        }

        [Fact]
        public void TwoCurveTangentAtACommonTangentIsAcceptable()
        {
            // The line y = 1 touches the unit circle at its quarter point (0, 1).
            ITrimmedCurve line = TrimmedCurve.Create(Line.Create(new Point3D(-5, 1, 0), Direction.DirX), new Interval(0, 10));
            ITrimmedCurve circle = TrimmedCurve.Create(new Circle(Point3D.Origin, Direction.DirZ, 1));
            var helper = new TangencyHelper.TwoCurveHelper(line, circle);

            Assert.Equal(NewtonResult.NewtonConverged, helper.ConveredAcceptably(new[] { 2.0, System.Math.PI / 2 }));
        }
    }
}
