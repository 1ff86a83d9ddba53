using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A copy of a named reference image takes the source's name
    /// (RefImage); the reversed copy of an aligned section segment runs from its angle point to its
    /// pivot (AlignedSegment); of two mate points the one nearer along the ray sorts first both
    /// ways round, and points equal within tolerance hash alike (SelectedMatePoint, as the spot
    /// weld sorts its mates); a diagonal corner relief with no reference type gives no relief
    /// instead of throwing (SheetMetalCornerRelief.Create).
    /// </summary>
    [Collection("Session")]
    public class RefImageMatePointsAndCornerReliefTests
    {
        [Fact]
        public void ACopyOfANamedReferenceImageTakesTheSourcesName()
        {
            TemporaryDocumentHolder holder;
            IDesign design = Sketch.SketchCommandTests.NewDesign("Pictured", out holder);
            try
            {
                IPart part = design.RootPart;
                IRefImage copy = null;
                Assert.True(Session.Current.ExecuteCommand("Insert Image", delegate
                {
                    IRefImage source = RefImage.Create(part, "Photo", null, Presentation.GetPresentation(part.Context).DefaultLayer.Id,
                        Frame.World, new byte[0], null, 0f, Point3D.Origin,
                        new[] { new Point3DTextured(0, 0, 0, 0, 0), new Point3DTextured(1, 1, 0, 1, 1) }, new int[0], 1, 1);
                    copy = RefImage.Create(source);
                }));

                Assert.Equal("Photo", CaptionHelper.GetName(copy, false));
            }
            finally
            {
                holder.Dispose();
            }
        }

        [Fact]
        public void TheReversedCopyOfAnAlignedSegmentRunsFromItsAnglePointToItsPivot()
        {
            var pivot = Fake.Of<IDerivedGeometry>((m, args) => null);
            var angle = Fake.Of<IDerivedGeometry>((m, args) => null);

            var reversed = (AlignedSegment)new AlignedSegment(SectionStepType.None, 0, pivot, angle, null).GetReversedCopy();
            Assert.Same(angle, reversed.PivotPt);
            Assert.Same(pivot, reversed.AnglePt);
        }

        [Fact]
        public void OfTwoMatePointsTheOneNearerAlongTheRaySortsFirstBothWaysRound()
        {
            // The nearer point also deviates less from the face, which alone would put it later.
            var near = new SelectedMatePoint(false, 1, null, null, null, 0, 0.1);
            var far = new SelectedMatePoint(false, 2, null, null, null, 0, 0.5);

            Assert.True(near.CompareTo(far) < 0);
            Assert.True(far.CompareTo(near) > 0);
        }

        [Fact]
        public void MatePointsEqualWithinToleranceAreOneEntryOfAHashSet()
        {
            var a = new SelectedMatePoint(false, 1, null, null, null, 0, 0);
            var b = new SelectedMatePoint(false, 1 + 1e-10, null, null, null, 0, 0);

            Assert.Equal(a, b);
            Assert.Single(new HashSet<SelectedMatePoint> { a, b });
        }

        [Fact]
        public void ADiagonalCornerReliefWithNoReferenceTypeGivesNoRelief()
        {
            var part = Fake.Of<IPart>((m, args) => null);
            var info = new SheetMetalCornerReliefInfo(SheetMetalCornerReliefType.Diagonal, null, offset: 0.001, length1: 0.002);

            Assert.Null(SheetMetalCornerRelief.Create(part, default(SheetMetalScalingOptions), info, new List<INominalFace>(), false));
        }
    }
}
