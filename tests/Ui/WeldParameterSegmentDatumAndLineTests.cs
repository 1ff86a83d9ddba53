using System.Collections.Generic;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A null weld wire equals null instead of throwing (FilletWeld); a
    /// string parameter with no text can be hashed (FlexibleStringParameterValue); a free line
    /// segment's trimmed curve keeps its ends, and a segment equals its remapped copy
    /// (FreeLineSegment); a datum point is a point curve when asked by its interface
    /// (ImplicitDatumPoint); two sides of one datum target rectangle are not the same segment
    /// (InscribedCircleHandles); three parallel circles in a row give no line instead of throwing
    /// (LineFactory).
    /// </summary>
    public class WeldParameterSegmentDatumAndLineTests
    {
        [Fact]
        public void ANullWeldWireEqualsNull()
        {
            WeldWire wire = null;

            Assert.True(wire == null);
            Assert.False(wire != null);
        }

        [Fact]
        public void AStringParameterWithNoTextCanBeHashed()
        {
            var values = new HashSet<IFlexibleParameterValue> { new FlexibleStringParameterValue(null) };

            Assert.Contains(new FlexibleStringParameterValue(null), values);
        }

        [Fact]
        public void AFreeLineSegmentsTrimmedCurveKeepsItsEnds()
        {
            var segment = new FreeLineSegment(new Point3D(0, 0, 0), new Point3D(0.02, 0, 0));

            ITrimmedCurve curve = ((IDerivedTrimmedCurveGeometry)segment).GetDerivedGeometry(null, false);
            Assert.Equal(new Point3D(0, 0, 0), curve.StartPoint);
            Assert.Equal(new Point3D(0.02, 0, 0), curve.EndPoint);
        }

        [Fact]
        public void AFreeLineSegmentEqualsItsRemappedCopy()
        {
            var segment = new FreeLineSegment(new Point3D(0, 0, 0), new Point3D(0.02, 0, 0));

            Assert.True(segment.TryCreateRemappedCopy(null, null, null, out IDerivedGeometry copy));
            Assert.True(segment.Equals(copy));
        }

        [Fact]
        public void ADatumPointIsAPointCurve()
        {
            IGeometric point = new ImplicitDatumPoint(null, new Point3D(0.01, 0.02, 0));

            Assert.NotNull(point.GetGeometry<IPointCurve>());
            Assert.True(point.IsGeometry<IPointCurve>());
        }

        [Fact]
        public void TwoSidesOfADatumTargetRectangleAreNotTheSameSegment()
        {
            var target = Fake.Of<IDatumTargetPoint>((m, args) => null);
            var top = new LineSegmentOfDatumTargetRectangleSide(target, RectangleSide.Top);
            var left = new LineSegmentOfDatumTargetRectangleSide(target, RectangleSide.Left);

            Assert.False(top.Equals((IDerivedGeometry)left));
        }

        [Fact]
        public void ThreeParallelCirclesInARowGiveNoLine()
        {
            var selection = new List<IEvaluation>();
            for (int i = 0; i < 3; i++)
            {
                var circle = new Circle(new Point3D(0.01 * i, 0, 0), Direction.DirZ, 0.002);
                selection.Add(Fake.Of<IGeometric>((m, args) =>
                    m.Name == "GetGeometry" && m.ReturnType.IsInstanceOfType(circle) ? circle : null));
            }

            Assert.Null(LineFactory.CreateLineFromObjects(selection));
        }
    }
}
