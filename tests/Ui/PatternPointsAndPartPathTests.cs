using System.Collections.Generic;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A point along a segment, set to a new place, moves there
    /// (PointAlongTrimmedCurve); a point that follows the second member of a point pattern still
    /// follows it once set to a new form, and is not equal to a point on the first member
    /// (PointOfPatternPoint); a point of a datum point that no longer resolves gives no geometry
    /// instead of throwing (PointOfDatumPoint); a part stored as a master maps back to itself
    /// (PartPathHelper).
    /// </summary>
    [Collection("Session")]
    public class PatternPointsAndPartPathTests
    {
        [Fact]
        public void APointAlongASegmentSetToANewPlaceMovesThere()
        {
            var segment = new CompositeLineSegment(new FreePoint(new Point3D(0, 0, 0)), new FreePoint(new Point3D(10, 0, 0)));
            var context = Fake.Of<IEvalContext>((m, a) => null);

            IDerivedPointGeometry moved = new PointAlongTrimmedCurve(segment, 0.5).CopyAndSetForm(context, new Point3D(2, 0, 0));

            Assert.Equal(new Point3D(2, 0, 0), moved.GetDerivedGeometry(context, false).Origin);
        }

        [Fact]
        public void APointOnTheSecondPatternMemberStaysOnItWhenSetToANewForm()
        {
            IPointPattern pattern = Pattern(new Point3D(1, 0, 0), new Point3D(2, 0, 0));
            var context = Fake.Of<IEvalContext>((m, a) => null);

            IDerivedPointGeometry copy = new PointOfPatternPoint(pattern, 1).CopyAndSetForm(context, new Point3D(5, 5, 5));

            Assert.Equal(new Point3D(2, 0, 0), copy.GetDerivedGeometry(context, false).Origin);
        }

        [Fact]
        public void PointsOnTwoMembersOfOnePatternAreNotEqual()
        {
            IPointPattern pattern = Pattern(new Point3D(1, 0, 0), new Point3D(2, 0, 0));

            Assert.False(new PointOfPatternPoint(pattern, 0).Equals((IDerivedGeometry)new PointOfPatternPoint(pattern, 1)));
        }

        [Fact]
        public void APointOfADatumPointThatNoLongerResolvesGivesNoGeometry()
        {
            var moniker = Fake.Of<IMoniker<IDatumPoint>>((m, a) => null);
            var point = new PointOfDatumPoint(moniker);
            var context = Fake.Of<IEvalContext>((m, a) => null);

            Assert.Null(point.GetDerivedGeometry(context, false));
            Assert.False(point.TryGetExtremePoint(context, false, Direction.DirX, Direction.DirY, Direction.DirZ, out _));
        }

        [Fact]
        public void APartStoredAsAMasterMapsBackToItself()
        {
            TemporaryDocumentHolder holder;
            IDesign design = Sketch.SketchCommandTests.NewDesign("Paths", out holder);
            try
            {
                IPart part = design.RootPart;
                var paths = new PartPathHelper();
                ICollection<IPart> masters = paths.GetMasters(new List<IPart> { part }, false);

                Assert.Equal(new[] { part }, masters);
                Assert.Same(part, paths.GetOriginal((IEvaluation)part));
            }
            finally
            {
                holder.Dispose();
            }
        }

        /// <summary>A point pattern whose members sit at the given places.</summary>
        static IPointPattern Pattern(params Point3D[] places)
        {
            var members = new List<IPointPatternMember>();
            foreach (Point3D place in places)
                members.Add(Fake.Of<IPointPatternMember>((m, a) => m.Name == "get_Position" ? (object)place : null));
            IPointPattern pattern = null;
            var moniker = Fake.Of<IMoniker<IPointPattern>>((m, a) => m.Name == "Resolve" ? pattern : null);
            pattern = Fake.Of<IPointPattern>((m, a) => m.Name == "get_Moniker" ? moniker : m.Name == "get_Members" ? members : null);
            return pattern;
        }
    }
}
