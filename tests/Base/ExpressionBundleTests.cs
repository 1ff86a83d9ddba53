using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;
using Xunit;

namespace OblaLio.Tests.Base
{
    public class ExpressionBundleTests
    {
        [Fact]
        public void ParametricCurveGivesThePointOfItsEquationsWithTheParametersSet()
        {
            var helix = new ExpressionBundle("Helix", EquationType.Parametric, 1,
                                             new string[] { "[r]*Cos([t])", "[r]*Sin([t])", "[c]*[t] + Pow(2.0, 0.5)" }, 0.5);
            helix.ParameterDefaults = new Dictionary<string, double> { { "r", 1.0 }, { "c", 1.0 } };
            helix.SetParam("r", 3.0);

            var point = (Tuple<double, double, double>)helix.Evaluate(Math.PI / 2.0);

            // Points are divided by the unit scale; c keeps its default.
            Assert.Equal(0.0, point.Item1, 12);
            Assert.Equal(6.0, point.Item2, 12);
            Assert.Equal((Math.PI / 2.0 + Math.Sqrt(2.0)) * 2.0, point.Item3, 12);
            Assert.Equal(new[] { "r", "t", "c" }, helix.Parameters);
        }

        [Fact]
        public void ImplicitSurfaceGivesTheValueOfItsEquationAtTheSetPoint()
        {
            var sphere = new ExpressionBundle("Sphere", EquationType.Implicit, 1,
                                              new string[] { "([x]*[x]+[y]*[y]+[z]*[z] - 0.0001)" }, 1.0);
            sphere.SetParam("x", 0.3);
            sphere.SetParam("y", 0.4);
            sphere.SetParam("z", 0.0);

            Assert.Equal(0.2499, (double)sphere.Evaluate(0.0), 12);
        }

        [Theory]
        [InlineData("[a]*Sin([t]")]
        [InlineData("Foo([t])")]
        [InlineData("[t] +")]
        [InlineData("[t")]
        public void BadEquationIsRefusedWhenTheBundleIsBuilt(string equation)
        {
            Assert.Throws<FormatException>(() =>
                new ExpressionBundle("Custom", EquationType.Parametric, 1, new string[] { "[t]", equation, "0" }, 1.0));
        }

        [Fact]
        public void ParameterWithoutValueOrDefaultIsRefusedOnEvaluation()
        {
            var wave = new ExpressionBundle("Sine Wave", EquationType.Parametric, 1,
                                            new string[] { "([t])", "[A]*Sin([t]/[P])", "0" }, 1.0);
            wave.ParameterDefaults = new Dictionary<string, double> { { "A", 1.0 } };

            Assert.Throws<ArgumentException>(() => wave.Evaluate(1.0));
        }
    }
}
