using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A coincident line of opposite sense with one end on the first
    /// overlaps it only where it lies (TrimHelper); messages without entities compare, and equal
    /// messages hash alike (CheckMessage); a density on a body whose mass query fails gives no mass
    /// (MassProperties); a reversed chain piece keeps its second derivative (CurveChain); a chain of
    /// queued overlaps reports each pair once (PartitionTreeNode).
    /// </summary>
    public class TrimMessagesMassChainAndPartitionTests
    {
        [Fact]
        public void AnOppositeLineWithOneEndOnTheFirstOverlapsOnlyWhereItLies()
        {
            var first = new TrimmedCurve(new Line(Point3D.Origin, Direction.DirX), new Interval(0, 10));

            Assert.True(TrimHelper.CurvesOverlap(first, new TrimmedCurve(new Line(Point3D.Origin, -Direction.DirX), new Interval(-3, 5)), out Interval start, out _));
            Assert.Equal(new Interval(0, 3), start);
            Assert.True(TrimHelper.CurvesOverlap(first, new TrimmedCurve(new Line(Point3D.Origin, -Direction.DirX), new Interval(-15, -7)), out start, out _));
            Assert.Equal(new Interval(7, 10), start);
        }

        [Fact]
        public void MessagesWithoutEntitiesCompare()
        {
            var first = new CheckMessage(null, CheckMessageType.Warning, CheckMessageID.ErrorVertex, "a");

            Assert.True(first.Equals(new CheckMessage(null, CheckMessageType.Warning, CheckMessageID.ErrorVertex, "b")));
        }

        [Fact]
        public void EqualMessagesWithSeparateEntityListsHashAlike()
        {
            var entity = Fake.Of<ITopology>((m, a) => null);
            var first = new CheckMessage(new List<ITopology> { entity }, CheckMessageType.Warning, CheckMessageID.ErrorVertex, "a");
            var second = new CheckMessage(new List<ITopology> { entity }, CheckMessageType.Warning, CheckMessageID.ErrorVertex, "b");

            Assert.Single(new HashSet<CheckMessage> { first, second });
        }

        [Fact]
        public void ADensityOnABodyWhoseMassQueryFailsGivesNoMass()
        {
            var body = Fake.Of<IBody>((m, a) => m.Name == "TryGetMassProperties" ? (object)false : null);

            Assert.Null(new MassProperties(body, 2.0).Mass);
        }

        [Fact]
        public void AReversedChainPieceKeepsItsSecondDerivative()
        {
            var arc = TrimmedCurve.Create(new Circle(Point3D.Origin, Direction.DirZ, 1), new Interval(0, Math.PI / 2));
            var evaluation = new CurveChain(arc, 1e-6).Reverse.Evaluate(0.5);

            // On a circle the second derivative points to the centre, whichever way it is run.
            Assert.True(Vector.Dot(evaluation.Derivative2, Point3D.Origin - evaluation.Point) > 0);
        }

        [Fact]
        public void AChainOfQueuedOverlapsReportsEachPairOnce()
        {
            var spans = new List<Interval> { new Interval(0, 2), new Interval(1, 3), new Interval(1.5, 3.5), new Interval(3.2, 5) };
            var pairs = Octree.IntersectObjectBoxes(spans, 1, s => s,
                s => (Box?)new Box(new Point3D(s.Start, 0, 0), new Point3D(s.End, 1, 1)), p => true).ToList();

            Assert.Single(pairs, p => Math.Min(p.First.First, p.Second.First) == 2 && Math.Max(p.First.First, p.Second.First) == 3);
        }
    }
}
