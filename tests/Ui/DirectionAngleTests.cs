using System;
using System.Reflection;
using OblaLio.Api.V23.Geometry;
using OblaLio.Core;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The angle between a direction and itself or its
    /// opposite, where rounding puts the dot product of the unit vectors just past one (API 23
    /// DirectionMethods, which the selection filters use to match directions). The internal helper
    /// is reached by name.
    /// </summary>
    public class DirectionAngleTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Fact]
        public void ADirectionMakesNoAngleWithItselfAndAHalfTurnWithItsOpposite()
        {
            MethodInfo getAngle = Program.GetType("OblaLio.Api.V23.Private.Extensions.DirectionMethods", true)
                .GetMethod("GetAngle", BindingFlags.Public | BindingFlags.Static);
            Direction dir = Direction.Create(1, 1, 1);

            Assert.Equal(0.0, (double)getAngle.Invoke(null, new object[] { dir, dir }));
            Assert.Equal(Math.PI, (double)getAngle.Invoke(null, new object[] { dir, -dir }), 12);
        }
    }
}
