using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Faces and edges of two parts have no common part (PullHelper); a first
    /// gusset with no outline face is refused (SheetMetalUnfoldGussetHelper); a section with fewer points
    /// than the loft's count leaves its point column out of the common axis search (LoftSet.5); sections
    /// are turned so that a guide meets the same point of each, whichever way it steps (LoftSet.7). The
    /// loft set has no constructor without modeler faces and the axis search is private, so both are
    /// reached by reflection.
    /// </summary>
    public class PullGussetAndLoftSectionTests
    {
        static INominalFace FaceIn(IPart part)
        {
            return Fake.Of<INominalFace>((m, a) => m.Name == "GetParent" ? part : null);
        }

        static LoftSet LoftSetOf(IList<IUILoftSection> sections, int pointsCount)
        {
            var loftSet = (LoftSet)FormatterServices.GetUninitializedObject(typeof(LoftSet));
            typeof(LoftSet).GetField("loftSections", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loftSet, sections);
            typeof(LoftSet).GetField("pointsCount", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loftSet, pointsCount);
            return loftSet;
        }

        static IUILoftSection SectionOf(params Point3D[] at)
        {
            IList<BlendPoint> points = new List<BlendPoint>();
            foreach (var point in at)
                points.Add(new BlendPoint(point, BlendPointType.Hard));
            return Fake.Of<IUILoftSection>((m, a) =>
            {
                if (m.Name == "set_Points")
                    points = (IList<BlendPoint>)a[0];
                return m.Name == "get_Points" ? points : null;
            });
        }

        [Fact]
        public void FacesOfTwoPartsHaveNoCommonPart()
        {
            var first = Fake.Of<IPart>((m, a) => null);
            var second = Fake.Of<IPart>((m, a) => null);
            var faces = new List<INominalFace> { FaceIn(first), FaceIn(first), FaceIn(second) };

            Assert.Null(PullHelper.TryGetCommonPart(faces, new List<INominalEdge>()));
            Assert.Same(first, PullHelper.TryGetCommonPart(faces.GetRange(0, 2), new List<INominalEdge>()));
        }

        [Fact]
        public void AGussetWithNoOutlineFaceIsRefused()
        {
            var outlines = new Dictionary<ISheetMetalGusset, IMultiValueDictionary<INominalFace, ITrimmedCurve>>
            {
                { Fake.Of<ISheetMetalGusset>((m, a) => null), new MultiValueDictionary<INominalFace, ITrimmedCurve>() }
            };

            Assert.False(SheetMetalUnfoldGussetHelper.TransFlattenFaceCurve(outlines));
        }

        [Fact]
        public void ASectionShortOfPointsLeavesItsColumnOutOfTheAxisSearch()
        {
            // Three sections about the Z axis; the last has only its first point.
            var loftSet = LoftSetOf(new List<IUILoftSection>
            {
                SectionOf(new Point3D(1, 0, 0), new Point3D(2, 0, 0)),
                SectionOf(new Point3D(0, 1, 0), new Point3D(0, 2, 0)),
                SectionOf(new Point3D(-1, 0, 0)),
            }, 2);

            var args = new object[1];
            var found = (bool)typeof(LoftSet).GetMethod("TryGetCommonNonIntersAxis", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loftSet, args);

            Assert.True(found);
            Assert.True(((ILine)args[0]).Direction.IsParallelTo(Direction.DirZ));
        }

        [Fact]
        public void AGuideMeetsTheFirstPointOfEverySectionAfterTheSectionsAreTurned()
        {
            // The guide runs up the Z axis and meets point 0, then point 3, then point 2 of the sections.
            Func<double, Point3D[]> around = z => new[] { new Point3D(5, 0, z), new Point3D(0, 5, z), new Point3D(-5, 0, z), new Point3D(0, -5, z) };
            var sections = new List<IUILoftSection>();
            foreach (var guideAt in new[] { 0, 3, 2 })
            {
                var points = around(sections.Count);
                points[guideAt] = new Point3D(0, 0, sections.Count);
                sections.Add(SectionOf(points));
            }
            var loftSet = LoftSetOf(sections, 4);
            typeof(LoftSet).GetField("isOfStandaloneCurves", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loftSet, true);
            loftSet.GuideCurves = new List<Pair<Guide, int>> { new Pair<Guide, int>(new Guide(new LineSegment(new Point3D(0, 0, -1), new Point3D(0, 0, 3))), 0) };

            Assert.True(loftSet.CorrectSectionPointsByGuides());

            for (int i = 0; i < sections.Count; i++)
                Assert.Equal(new Point3D(0, 0, i), sections[i].Points[0].Point);
        }
    }
}
