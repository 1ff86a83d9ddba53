using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A range picked along a tangent chain whose far end forks takes the
    /// edges between its ends, not a wrap past the open end (ConnectivityHelper); the moniker of a
    /// circular datum target's point handle resolves to that handle (DatumTargetCirclePointHandleMoniker);
    /// a placed datum plane's box lies at its placement (DatumOcc); the axis line of a datum
    /// reference frame and its distance-to-axis variant are different geometry
    /// (DatumReferenceFrameGeometry); a position set on a placed block edge point or vertex is stored
    /// on the master in the master's space, and one placed twice is read through each placement once
    /// (BlockEdgePointOcc, BlockVertexOcc); a frame hidden by the window's overrides is left out of
    /// picking (RenderDatumReferenceFrameItem).
    /// </summary>
    public class TangentChainDatumTargetAndFrameTests
    {
        static readonly Guid Version = new Guid("5d0c3a7e-81b4-4f62-9a1e-c7b2e4d6f083");

        /// <summary>
        /// A modeler edge along the given curve, with the given edges at its vertices.
        /// </summary>
        static IEdge Edge(ITrimmedCurve curve, Func<EdgeVertex, ICollection<IEdge>> edgesAt)
        {
            return Fake.Of<IEdge>((m, a) =>
                m.Name == "GetEdgesAtVertex" ? edgesAt((EdgeVertex)a[0])
                : m.DeclaringType.IsInstanceOfType(curve) ? m.Invoke(curve, a)
                : null);
        }

        [Fact]
        public void ARangeAlongATangentChainThatForksAtItsFarEndTakesTheEdgesBetween()
        {
            // Three straight edges in a row; at the end of the third a straight edge and a tangent
            // arc both run on.
            var edges = new Dictionary<Point3D, List<IEdge>>();
            Func<Point3D, ICollection<IEdge>> at = p => edges.TryGetValue(p, out var list) ? list : new List<IEdge>();
            IEdge Add(ITrimmedCurve curve)
            {
                IEdge edge = Edge(curve, v => at(v == EdgeVertex.Start ? curve.StartPoint : curve.EndPoint));
                foreach (var p in new[] { curve.StartPoint, curve.EndPoint })
                {
                    if (!edges.ContainsKey(p))
                        edges[p] = new List<IEdge>();
                    edges[p].Add(edge);
                }
                return edge;
            }
            var modelerEdges = new[]
            {
                Add(new LineSegment(new Point3D(0, 0, 0), new Point3D(1, 0, 0))),
                Add(new LineSegment(new Point3D(1, 0, 0), new Point3D(2, 0, 0))),
                Add(new LineSegment(new Point3D(2, 0, 0), new Point3D(3, 0, 0))),
            };
            Add(new LineSegment(new Point3D(3, 0, 0), new Point3D(4, 0, 0)));
            Add(TrimmedCurve.Create(new Circle(new Point3D(3, 1, 0), new Direction(0, -1, 0), new Direction(1, 0, 0), 1), new Interval(0, Math.PI / 2)));

            var designEdges = new Dictionary<IEdge, INominalEdge>();
            INominalForm form = Fake.Of<INominalForm>((m, a) =>
                m.Name == "GetDesignEdge" && designEdges.TryGetValue((IEdge)a[0], out var d) ? d : null);
            INominalBody body = Fake.Of<INominalBody>((m, a) => m.Name == "get_Form" ? form : null);
            var nominal = new List<INominalEdge>();
            foreach (var modelerEdge in modelerEdges)
            {
                var e = modelerEdge;
                var n = Fake.Of<INominalEdge>((m, a) =>
                    m.Name == "get_ModelerEdge" ? e
                    : m.Name == "get_Parent" && m.ReturnType == typeof(INominalBody) ? body
                    : m.Name == "get_TrimmedCurve" ? (object)e
                    : null);
                designEdges[e] = n;
                nominal.Add(n);
            }

            ICollection<INominalEdge> range = ConnectivityHelper.GetEdgeChainSegment(nominal[0], nominal[2]);

            Assert.Equal(nominal, range);
        }

        [Fact]
        public void ACircleTargetsPointHandleMonikerResolvesToItsHandle()
        {
            // Like any evaluation, the target gives a new moniker each time it is asked.
            var target = Fake.Of<IDatumTargetCircle>((m, a) =>
                m.ReturnType == typeof(IMoniker<IDatumTargetCircle>) ? new BasicMoniker<IDatumTargetCircle>(new PersistentId(Version, 3)) : null);
            var handle = new DatumTargetCirclePointHandle(target, 1);

            Assert.True(handle.Moniker.ResolvesTo(handle));
        }

        [Fact]
        public void APlacedDatumPlanesBoxLiesAtItsPlacement()
        {
            var plane = new Plane(Point3D.Origin, Direction.DirX, Direction.DirY);
            var datum = Fake.Of<IDatum>((m, a) => m.Name == "get_Plane" ? plane : null);
            var instance = Fake.Of<ITransformInstance>((m, a) => m.Name == "get_Transform" ? (object)Matrix.CreateTranslation(10, 0, 0) : null);

            Box box = new DatumOcc(instance, datum).GetBoundingBox(Matrix.Identity);

            Assert.Equal(10, box.Center.X, 6);
        }

        [Fact]
        public void AFramesAxisLineAndItsDistanceToAxisVariantAreDifferentGeometry()
        {
            var frame = new BasicMoniker<IDatumReferenceFrameEval>(new PersistentId(Version, 5));

            var axisLine = new DatumReferenceFrameGeometry(frame, AxisId.Z, false);
            var distanceToAxis = new DatumReferenceFrameGeometry(frame, AxisId.Z, true);

            Assert.False(axisLine.Equals((IDerivedGeometry)distanceToAxis));
        }

        [Fact]
        public void APositionSetOnAPlacedBlockEdgePointOrVertexIsStoredInTheMastersSpace()
        {
            Point3D stored = Point3D.Origin;
            System.Func<System.Reflection.MethodInfo, object[], object> position = (m, a) =>
            {
                if (m.Name == "set_Position")
                    stored = (Point3D)a[0];
                return m.Name == "get_Position" ? (object)stored : null;
            };
            var instance = Fake.Of<ITransformInstance>((m, a) => m.Name == "get_Transform" ? (object)Matrix.CreateTranslation(10, 0, 0) : null);
            var occurrence = new BlockEdgePointOcc(instance, Fake.Of<IBlockEdgePoint>(position));
            var vertexOccurrence = new BlockVertexOcc(instance, Fake.Of<IBlockVertex>(position));

            occurrence.Position = new Point3D(11, 2, 3);

            Assert.Equal(new Point3D(1, 2, 3), stored);
            Assert.Equal(new Point3D(11, 2, 3), occurrence.Position);

            vertexOccurrence.Position = new Point3D(12, 2, 3);

            Assert.Equal(new Point3D(2, 2, 3), stored);
        }

        [Fact]
        public void ABlockEdgePointPlacedTwiceIsReadThroughEachPlacementOnce()
        {
            var master = Fake.Of<IBlockEdgePoint>((m, a) => m.Name == "get_Position" ? (object)new Point3D(1, 2, 3) : null);
            var inner = Fake.Of<ITransformInstance>((m, a) => m.Name == "get_Transform" ? (object)Matrix.CreateTranslation(10, 0, 0) : null);
            var outer = Fake.Of<ITransformInstance>((m, a) => m.Name == "get_Transform" ? (object)Matrix.CreateTranslation(0, 5, 0) : null);

            var occurrence = new BlockEdgePointOcc(outer, new BlockEdgePointOcc(inner, master));

            Assert.Equal(new Point3D(11, 7, 3), occurrence.Position);
        }

        [Fact]
        public void AFrameHiddenByTheWindowsOverridesIsLeftOutOfPicking()
        {
            var hidden = Fake.Of<IDatumReferenceFrameEval>((m, a) => m.Name == "get_IsFullyConstrained" ? (object)true : null);
            var shown = Fake.Of<IDatumReferenceFrameEval>((m, a) => m.Name == "get_IsFullyConstrained" ? (object)true : null);
            var part = Fake.Of<IPart>((m, a) => m.Name == "GetChildren" ? new List<IDatumReferenceFrameEval> { hidden, shown } : null);
            var overrides = Fake.Of<IHasVisualOverride>((m, a) => m.Name == "GetVisibleOverrides"
                ? ((ICollection<IHasVisibility>)a[0]).Where(e => e == hidden).Select(e => Tuple.Create(e, (bool?)false)).ToList() : null);

            var items = (RenderDatumReferenceFrameItem[])typeof(RenderDatumReferenceFrameItem)
                .GetMethod("GetDatumReferenceFrameItems", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { part, new IComponent[0], overrides });

            Assert.Equal(new[] { false, true }, items.Select(i => i.IsVisible));
        }
    }
}
