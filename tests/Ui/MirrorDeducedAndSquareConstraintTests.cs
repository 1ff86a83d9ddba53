using System;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.Commands;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A symmetric constraint between two points that mirror each other
    /// across the line validates (DCMMirror); a point deduced coincident with two curves keeps both
    /// point-on-curve constraints (DeducedConstraintManager); a rectangle with equal sides is a
    /// square (DCMDynamicConstraintHelper).
    /// </summary>
    public class MirrorDeducedAndSquareConstraintTests
    {
        static ISketchCurve Curve(Func<MethodInfo, object[], object> answer)
        {
            return Fake.Of<ISketchCurve>(answer);
        }

        [Fact]
        public void PointsThatMirrorAcrossTheLineAreSymmetric()
        {
            var line = new Line(Point3D.Origin, Direction.DirY);
            var mirror = Curve((m, a) => m.Name == "GetGeometry" && m.ReturnType.IsAssignableFrom(typeof(Line)) ? line : null);
            ICurvePoint second = null;
            var secondCurve = Curve((m, a) => m.Name == "GetCurvePoint" && a[0] is Point3D p && (p - new Point3D(1, 2, 0)).Magnitude < 1e-9 ? second : null);
            second = Fake.Of<ICurvePoint>((m, a) => m.Name == "get_Parent" ? secondCurve : null);
            var first = Fake.Of<ICurvePoint>((m, a) => m.Name == "get_Point" ? (object)new Point3D(-1, 2, 0) : null);
            var selections = new List<SketchSelection> { new SketchSelection(null, first), new SketchSelection(null, second), new SketchSelection(null, mirror) };
            var symmetric = Fake.Of<ISketchConstraintProxy>((m, a) => m.Name == "get_DimensionSelections" ? selections : null);
            var context = Fake.Of<IRootContext>((m, a) => m.Name == "get_SketchingPlane" ? Plane.PlaneXY : null);

            Assert.True(DCMMirror.ValidateSymmetricConstraintBetweenCurvePoints(context, symmetric));
        }

        [Fact]
        public void APointOnTwoCurvesKeepsBothConstraints()
        {
            var owner = Fake.Of<IDCMSketchCurveProxy>((m, a) => null);
            var point = Fake.Of<IDCMPoint>((m, a) => m.Name == "Identify" ? DCMGeometryType.POINT
                : m.Name == "GetPointType" ? DCMPointType.START : m.Name == "get_Owner" ? owner : (object)null);
            var curve1 = Fake.Of<IDCMGeometry>((m, a) => m.Name == "Identify" ? DCMGeometryType.CURVE : m.Name == "get_Owner" ? owner : (object)null);
            var curve2 = Fake.Of<IDCMGeometry>((m, a) => m.Name == "Identify" ? DCMGeometryType.CURVE : m.Name == "get_Owner" ? owner : (object)null);
            var provider = Fake.Of<IDCMProvider>((m, a) => null);
            var manager = DeducedConstraintManager.Create(Fake.Of<IDCMProviderProxy>((m, a) => m.Name == "get_GetDCMProvider" ? provider : null), Fake.Of<IDatum>((m, a) => null), null);
            var curveProxy = Fake.Of<IGenericCurveProxy>((m, a) => null);
            manager.CreateDeducedConstraints(new List<ISketchCurve> { Curve((m, a) => m.Name == "CurveProxy" ? curveProxy : null) }, true, false);

            manager.AddDeducedConstraint(DCMConstraintType.POINT_TO_POINT, point, curve1);
            manager.AddDeducedConstraint(DCMConstraintType.POINT_TO_POINT, point, curve2);

            Assert.Equal(2, manager.GetDeducedConstraints().Count);
        }

        [Fact]
        public void ARectangleWithEqualSidesIsASquare()
        {
            var sides = new List<ISketchCurve>();
            foreach (var direction in new[] { Direction.DirX, Direction.DirY, -Direction.DirX, -Direction.DirY })
            {
                var line = new Line(Point3D.Origin, direction);
                var trimmed = Fake.Of<ITrimmedCurve>((m, a) => m.Name == "get_Curve" || m.Name == "get_Geometry" ? line : m.Name == "get_Length" ? (object)5.0 : null);
                sides.Add(Curve((m, a) => m.Name == "get_TrimmedCurve" ? trimmed : null));
            }
            var isSquare = typeof(DCMDynamicConstraintHelper).GetMethod("IsSquare", BindingFlags.NonPublic | BindingFlags.Static);

            Assert.True((bool)isSquare.Invoke(null, new object[] { sides, true }));
        }
    }
}
