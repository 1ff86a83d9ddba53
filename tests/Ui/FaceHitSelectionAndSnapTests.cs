using System;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Snap;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A face hit met twice keeps its better copy once
    /// (SelectionHitList, SelectionHit); shrinking a selection keeps the picked points of what stays
    /// and drops what is named whatever its picked point (SelectionHelper); an evaluation that lies
    /// in no native context does not stop the grouping for a drag (NativeContextHelper); two face
    /// candidates of one face find each other in a snap cache (SnapFaceCandidate); a tangent snap
    /// from inside a circle offers nothing (SnapCurveToTangent).
    /// </summary>
    public class FaceHitSelectionAndSnapTests
    {
        static readonly Assembly Program = typeof(SnapProvider).Assembly;

        [Fact]
        public void AFaceHitTwiceKeepsItsNearerHitOnce()
        {
            var face = Fake.Of<IDesignFace>((m, a) => null);
            var farther = new SelectionHit(face, Point3D.Origin, 1.0, 0.5);
            var nearer = new SelectionHit(face, Point3D.Origin, 1.0, 0.1);
            var hits = new SelectionHitList { farther, nearer };

            hits.Sort(Comparer<SelectionHit>.Create((x, y) => x.DistanceAway.CompareTo(y.DistanceAway)));

            Assert.Same(nearer, Assert.Single(hits));
        }

        [Fact]
        public void ShrinkingASelectionKeepsPickedPointsAndDropsWhatIsNamed()
        {
            var kept = Fake.Of<IEvaluation>((m, a) => null);
            var dropped = Fake.Of<IEvaluation>((m, a) => null);
            var picked = new Point3D(1, 2, 3);
            var selection = new List<SelectionPoint> { new SelectionPoint(kept, picked), new SelectionPoint(dropped, new Point3D(4, 5, 6)) };

            var result = SelectionHelper.DecrementSelection(selection, new List<SelectionPoint> { new SelectionPoint(dropped) });

            SelectionPoint only = Assert.Single(result);
            Assert.Same(kept, only.Target);
            Assert.Equal(picked, only.ApproximatePoint);
        }

        [Fact]
        public void AnEvaluationInNoNativeContextIsLeftOutOfTheDragGroups()
        {
            var root = Fake.Of<IRootContext>((m, a) => m.Name == "WalkContexts" ? new INativeSpaceInteractionContext[0] : null);
            var loose = Fake.Of<IEvaluation>((m, a) => null);

            Assert.Empty(NativeContextHelper.GroupEvalsByNativeContext(root, new[] { loose }));
        }

        [Fact]
        public void TwoCandidatesOfOneFaceFindEachOtherInASnapCache()
        {
            var surface = Fake.Of<ISurface>((m, a) => null);
            var middle = Fake.Of<ISurfaceEvaluation>((m, a) => m.Name == "get_Normal" ? (object)Direction.DirZ : m.Name == "get_Point" ? (object)new Point3D(1, 1, 0) : null);
            var face = Fake.Of<OblaLio.Modeler.IFace>((m, a) => m.Name == "get_Surface" ? surface : m.Name == "EvalProportion" ? middle : null);
            var cache = new Dictionary<object, string> { { new SnapFaceCandidate(face), "cached" } };

            Assert.True(cache.ContainsKey(new SnapFaceCandidate(face)));
        }

        [Fact]
        public void ATangentSnapFromInsideACircleOffersNothing()
        {
            var provider = (SnapProvider)Activator.CreateInstance(Program.GetType("OblaLio.UserInterface.Snap.SnapCurveToTangent", true),
                Fake.Of<IInteractionContext>((m, a) => null));
            var circle = TrimmedCurve.Create(new Circle(Point3D.Origin, Direction.DirZ, 1));
            var fromInside = new SnapInfo(circle, null, new Point3D(0.2, 0, 0), 0.1, null);

            Assert.Empty(provider.Snap(new Point3D(1, 0, 0), fromInside));
        }
    }
}
