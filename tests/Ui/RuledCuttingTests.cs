using System;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Unsupported.RuledCutting;
using OblaLio.Core;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Ruled cutting in API 19, where the ordering engine
    /// evaluates a trimmed line and tests a point contour against a move (OrderingEngine), and a
    /// planar angular cutter measures a point's proportion along its top track
    /// (PlanarAngularCutter). The internal types are reached by name.
    /// </summary>
    public class RuledCuttingTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;
        static readonly Type Engine = Program.GetType("OblaLio.Api.V19.Unsupported.RuledCutting.OrderingEngine", true);

        static object CurveData(string kind, double originX, double originY, double dirX, double dirY, double par0, double par1)
        {
            Type dataType = Engine.GetNestedType("CurveData", BindingFlags.NonPublic);
            object data = Activator.CreateInstance(dataType);
            dataType.GetField("type").SetValue(data, Enum.Parse(Engine.GetNestedType("CurveDataType", BindingFlags.NonPublic), kind));
            dataType.GetField("originX").SetValue(data, originX);
            dataType.GetField("originY").SetValue(data, originY);
            dataType.GetField("dir1X").SetValue(data, dirX);
            dataType.GetField("dir1Y").SetValue(data, dirY);
            dataType.GetField("par0").SetValue(data, par0);
            dataType.GetField("par1").SetValue(data, par1);
            return data;
        }

        static object Invoke(string method, params object[] args)
        {
            return Engine.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        [Fact]
        public void ATrimmedLineIsEvaluatedAtItsOwnParameter()
        {
            // The x axis trimmed to 2..5; parameter 3 is the point (3, 0).
            var args = new object[] { CurveData("Line", 0, 0, 1, 0, 2, 5), 3.0, null, null, null };

            Assert.True((bool)Invoke("EvalCurve", args));
            var point = (Double2)args[2];
            Assert.Equal(3.0, point.X, 9);
            Assert.Equal(0.0, point.Y, 9);
        }

        [Fact]
        public void APointContourOnAMoveIsHit()
        {
            var intersections = new List<Tuple<Double2, double, double>>();

            Invoke("IntersectCurveAndSegment", CurveData("Point", 1, 1, 0, 0, 0, 0), new Double2(0, 0), new Double2(2, 2), intersections);

            Assert.Single(intersections);
        }

        [Fact]
        public void APointBesideTheTopTrackCountsOnlyItsAlongTrackPart()
        {
            Type track = Program.GetType("OblaLio.Api.V19.Unsupported.RuledCutting.PlanarAngularCutter+LineTrack", true);
            object lineTrack = Activator.CreateInstance(track, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { Point.Create(0, 0, 0), Point.Create(10, 0, 0) }, null);

            var proportion = (double)track.GetMethod("Proportion", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(lineTrack, new object[] { Point.Create(5, 5, 0) });

            Assert.Equal(0.5, proportion, 9);
        }
    }
}
