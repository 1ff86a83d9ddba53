using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Geometry.Internal;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A pattern member with an empty slot keeps it through the update
    /// (EvaluationPatternMemberDef); a point projected onto a body is given only the face of its
    /// nearest hit (ProjectToSolidHelper, as the wrap command takes it); a circular pattern whose
    /// origin member is not the first gives every member's origin (CircularPatternHelper, as the
    /// bolt circle takes them); a run of fins joined in front of another keeps its order
    /// (PatchHelper.GetLaminarFinChains); the reversed copy of a segment between two points runs
    /// from its end to its start (CompositeLineSegment).
    /// </summary>
    [Collection("Session")]
    public class PatternProjectFinsAndSegmentTests
    {
        [Fact]
        public void APatternMemberWithAnEmptySlotKeepsItThroughTheUpdate()
        {
            TemporaryDocumentHolder holder;
            IDesign design = Sketch.SketchCommandTests.NewDesign("Patterned", out holder);
            try
            {
                IPart part = design.RootPart;
                IDatum datum = null;
                IEvaluationPattern pattern = null;
                Assert.True(Session.Current.ExecuteCommand("Pattern", delegate
                {
                    datum = Datum.CreateComplete(part, Plane.PlaneXY, DatumType.Construction, Presentation.GetPresentation(part.Context).DefaultLayer, "Plane");
                    // A pattern that copies its template for each member: the datum is no body, so
                    // the other members hold an empty slot where its copy would be.
                    pattern = PatternCommand.CreateEvaluationPattern(new IEvaluation[] { datum },
                        new CircularPatternGenerator(new Line(Point3D.Origin, Direction.DirY), 3), Matrix.Identity, false, 0);
                }));
                // The update the document runs for each member (Document.DoUpdateDefinition calls
                // its definition's Update; the session's update pass after the command does not
                // reach the members in this build).
                var updated = new List<bool>();
                Assert.True(Session.Current.ExecuteCommand("Update", delegate
                {
                    foreach (IEvaluationPatternMember member in pattern.Members)
                        updated.Add(((IDefinitionWithUpdate)((IEvaluation)member).Definition).Update());
                }));

                Assert.Equal(new[] { true, true, true }, updated);
                Assert.Equal(3, pattern.Members.Count);
                Assert.Equal(new IEvaluation[] { datum }, pattern.Members[0].Evaluations);
                Assert.Equal(new IEvaluation[] { null }, pattern.Members[1].Evaluations);
                Assert.Equal(new IEvaluation[] { null }, pattern.Members[2].Evaluations);
            }
            finally
            {
                holder.Dispose();
            }
        }

        [Fact]
        public void APointProjectedOntoABodyIsGivenOnlyTheFaceOfItsNearestHit()
        {
            IFace far = Face(new Point3D(0, 0, 3));
            IFace near = Face(new Point3D(0, 0, 1));
            var body = Fake.Of<ISolidBody>((m, a) =>
                m.Name == "GetBoundingBox" ? new Box(new Point3D(-1, -1, 1), new Point3D(1, 1, 3))
                : m.Name == "get_Faces" ? new List<IFace> { far, near } : null);

            Point3D hit;
            ICollection<IFace> faces;
            Assert.True(ProjectToSolidHelper.ProjectPointToSolid(Point3D.Origin, Direction.DirZ, body, out hit, out faces));

            Assert.Equal(new Point3D(0, 0, 1), hit);
            Assert.Equal(new[] { near }, faces);
        }

        [Fact]
        public void ACircularPatternWhoseOriginIsItsSecondMemberGivesEveryMembersOrigin()
        {
            var center = new Point3D(-1, 0, 0);
            IList<Matrix> transforms = new CircularPatternGenerator(new Line(center, Direction.DirZ), 3).Transforms;
            // The first member has no faces left, so the origin is found on the second.
            var pattern = Fake.Of<IPattern>((m, a) =>
                m.Name == "get_Transforms" ? transforms : m.Name == "TryGetPatternOrigin" ? (object)1 : null);

            IList<Point3D> origins;
            int[] indexes;
            Assert.True(CircularPatternHelper.TryGetMemberOrigins(pattern, new Circle(center, Direction.DirZ, 1), out origins, out indexes));

            Assert.Equal(new[] { 1, 2, 0 }, indexes);
            double sin = Math.Sqrt(3) / 2;
            Assert.Equal(3, origins.Count);
            Assert.True((origins[1] - new Point3D(-1.5, sin, 0)).Magnitude < 1e-9, origins[1].ToString());
            Assert.True((origins[2] - new Point3D(-1.5, -sin, 0)).Magnitude < 1e-9, origins[2].ToString());
        }

        [Fact]
        public void ARunOfFinsJoinedInFrontOfAnotherKeepsItsOrder()
        {
            IVertex v0 = Vertex(), v1 = Vertex(), v2 = Vertex(), v3 = Vertex();
            IEdge a = Edge(v0, v1), b = Edge(v1, v2), loopBack = Edge(v2, v2), c = Edge(v2, v3), rest = Edge(v3, v0);
            IFin finA = Fin(a), finB = Fin(b), finC = Fin(c);
            var loop = Fake.Of<ILoop>((m, args) => m.Name == "get_Fins" ? new List<IFin> { finA, finB, Fin(loopBack), finC, Fin(rest) } : null);
            var face = Fake.Of<IFace>((m, args) => m.Name == "get_Loops" ? new List<ILoop> { loop } : null);

            // The open edges a, b and c are picked; the closed edge between b and c is not.
            IList<IList<IFin>> chains = PatchHelper.GetLaminarFinChains(face, new List<IEdge> { a, b, c });

            Assert.Equal(new[] { finA, finB, finC }, Assert.Single(chains));
        }

        [Fact]
        public void TheReversedCopyOfASegmentBetweenTwoPointsRunsFromItsEndToItsStart()
        {
            var start = new Point3D(0, 0, 0);
            var end = new Point3D(0.01, 0.02, 0);
            var segment = new CompositeLineSegment(new FreePoint(start), new FreePoint(end));
            var context = Fake.Of<IEvalContext>((m, a) => null);

            var reversed = (IDerivedTrimmedCurveGeometry)segment.GetReversedCopy();
            ITrimmedCurve curve = reversed.GetDerivedGeometry(context, false);

            Assert.Equal(end, curve.StartPoint);
            Assert.Equal(start, curve.EndPoint);
        }

        /// <summary>A face the line along Z from the origin meets at one point.</summary>
        static IFace Face(Point3D hit)
        {
            var evaluation = Fake.Of<ICurveEvaluation>((m, a) => m.Name == "get_Point" ? (object)hit : null);
            var point = new SurfaceCurveIntPoint(Fake.Of<ISurfaceEvaluation>((m, a) => null), evaluation);
            return Fake.Of<IFace>((m, a) => m.Name == "IntersectCurve" ? new List<ISurfaceCurveIntPoint> { point } : null);
        }

        static IVertex Vertex()
        {
            return Fake.Of<IVertex>((m, a) => null);
        }

        /// <summary>An open (laminar) edge.</summary>
        static IEdge Edge(IVertex start, IVertex end)
        {
            return Fake.Of<IEdge>((m, a) =>
                m.Name == "get_Start" ? start : m.Name == "get_End" ? end : m.Name == "get_Type" ? (object)EdgeType.Laminar : null);
        }

        static IFin Fin(IEdge edge)
        {
            return Fake.Of<IFin>((m, a) => m.Name == "get_Edge" ? edge : null);
        }
    }
}
