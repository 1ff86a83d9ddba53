using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using ApolloAdapter;
using OblaLio.BlockModeler;
using OblaLio.DCMSketch;
using OblaLio.ElroNia;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Calculation domains that are equal by value hash alike and polygons or
    /// polygon groups that differ only in how often an item repeats are not equal (ApolloCalculatorDomain,
    /// ApolloPolygonGroupDomain, ApolloPlaneDomain); setting an id again after it was stored with no
    /// blocking replaces it (BlockingTable); a solver constraint made from geometry keeps its help points
    /// (DCMConstraint); an open arc dragged by an evaluator made without a solver transform moves its two
    /// ends (DCMDragEvaluator); a circular pattern takes its angle from the solver's rotation (DCMCircularPattern).
    /// </summary>
    public class CalculatorDomainsBlockingTableAndConstraintTests
    {
        static IApolloPolygonDefinition Polygon(params float[] xs) =>
            ApolloPolygonDefinition.Create(xs.Select(x => new Vector2(x, 0)));

        static IApolloPolygonGroupDomain Group(params IApolloPolygonDefinition[] polygons) =>
            ApolloCalculatorDomainFactory.CreatePolygonGroupDomain(Vector3.Zero, Vector3.UnitX, Vector3.UnitY, polygons);

        [Fact]
        public void DomainsEqualByValueAreFoundInAHashSet()
        {
            var points = new HashSet<IApolloPointDomain> { ApolloCalculatorDomainFactory.CreatePointCalcDomain(1, 2, 3) };
            var planes = new HashSet<IApolloPlaneDomain> { ApolloCalculatorDomainFactory.CreatePlaneCalcDomain(Vector3.One, Vector3.UnitZ) };
            var polygons = new HashSet<IApolloPolygonDefinition> { Polygon(1, 2, 3) };
            var groups = new HashSet<IApolloPolygonGroupDomain> { Group(Polygon(1, 2), Polygon(3, 4)) };

            Assert.Contains(ApolloCalculatorDomainFactory.CreatePointCalcDomain(1, 2, 3), points);
            Assert.Contains(ApolloCalculatorDomainFactory.CreatePlaneCalcDomain(Vector3.One, Vector3.UnitZ), planes);
            Assert.Contains(Polygon(3, 1, 2), polygons);
            Assert.Contains(Group(Polygon(3, 4), Polygon(1, 2)), groups);
        }

        [Fact]
        public void RepeatedVerticesOrPolygonsCountForEquality()
        {
            Assert.False(Polygon(1, 1, 2).Equals(Polygon(1, 2, 2)));
            var twice = Group(Polygon(1, 2), Polygon(1, 2));
            var mixed = Group(Polygon(1, 2), Polygon(3, 4));
            Assert.False(twice.Equals(mixed));
            Assert.False(mixed.Equals(twice));
        }

        [Fact]
        public void AnIdStoredWithNoBlockingIsReplaced()
        {
            var table = BlockingTable.Create();
            var id = new SCObjectId(1, 7);
            var blocking = Fake.Of<IHexaBlocking>((method, args) => null);

            table.SetHexaBlocking(id, null);
            table.SetHexaBlocking(id, blocking);

            Assert.Same(blocking, table.HexaBlockings.Single());
        }

        [Fact]
        public void AConstraintMadeFromGeometryKeepsItsHelpPoints()
        {
            var first = Fake.Of<IDCMGeometry>((method, args) => null);
            var second = Fake.Of<IDCMGeometry>((method, args) => null);
            var pattern = new DCMPattern(new[] { first, second }, new List<Point3D?> { null, new Point3D(4, 5, 0) });
            var child = new DCMChildPattern(first, second, 1);

            Assert.True(pattern.HelpPoint(out double[] given, second));
            child.SetHelpPoint(new double[] { 6, 7 }, first);

            Assert.Equal(new double[] { 4, 5 }, given);
            Assert.True(child.HelpPoint(out double[] set, first));
            Assert.Equal(new double[] { 6, 7 }, set);
            Assert.False(child.HelpPoint(out _, second));
        }

        [Fact]
        public void AnOpenArcDraggedWithoutASolverTransformMovesItsEnds()
        {
            var circle = new Circle(Point3D.Origin, Direction.DirZ, 2);
            ITrimmedCurve Arc(Point3D from, Point3D to) => Fake.Of<ITrimmedCurve>((m, a) =>
                m.Name == "get_Curve" ? circle : m.Name == "get_StartPoint" ? (object)from : m.Name == "get_EndPoint" ? to : null);
            var start = Fake.Of<IDCMGeometry>((m, a) => null);
            var end = Fake.Of<IDCMGeometry>((m, a) => null);
            var proxy = Fake.Of<IDCMSketchCurveProxy>((m, a) => m.Name != "GetCurvePointProxy" ? null
                : (DCMPointType)a[0] == DCMPointType.dcmPointCircleStart ? start : end);
            var arc = Fake.Of<IDCMGeometry>((m, a) => m.Name == "Identify" ? (object)DCMGeometryType.dcmGeomCircle : null);
            var evaluator = new DCMDragEvaluator(Arc(new Point3D(2, 0, 0), new Point3D(0, 2, 0)),
                Arc(new Point3D(3, 0, 0), new Point3D(0, 2, 0)), arc, Matrix.Identity);
            var data = new DCMDragData();

            evaluator.AppendTableDragData(ref data, proxy);

            Assert.Equal(new object[] { start, end }, data.GetGeometriesArray());
            Assert.Equal(new double[] { 1, 0, 1, 0, 1, 0, 0, 0, 1 }, data.GetMatricesArray()[0]);
            Assert.Equal(new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 }, data.GetMatricesArray()[1]);
        }

        [Fact]
        public void ACircularPatternTakesItsAngleFromTheSolversRotation()
        {
            double value = 0, shadow = 0;
            var owner = Fake.Of<IDCMCircularPatternProxy>((m, a) =>
            {
                if (m.Name == "set_Value") value = (double)a[0];
                if (m.Name == "SetShadowValue") shadow = (double)a[0];
                return null;
            });
            var pattern = new DCMCircularPattern(owner, new List<IDCMGeometry>(), null);

            pattern.UpdatePattern(new double[] { 0, -1, 0, 1, 0, 0, 0, 0, 1 }, true);

            Assert.Equal(System.Math.PI / 2, value, 9);
            Assert.Equal(System.Math.PI / 2, shadow, 9);
        }
    }
}
