using System;
using OblaLio.Api.V23.Scripting.Commands;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// An offset curve asked for with no selection gets the
    /// command's own message, not a null-argument error from inside (API 23 SketchOffsetCurve).
    /// </summary>
    public class SketchOffsetCurveTests
    {
        [Fact]
        public void AnOffsetCurveWithNoSelectionAsksForACurve()
        {
            var error = Assert.Throws<ArgumentException>(
                () => SketchOffsetCurve.Create(null, OblaLio.Api.V23.Geometry.Point.Create(0, 0, 0)));

            Assert.Contains("must contain at least one curve", error.Message);
        }
    }
}
