using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A split that keeps the original as a fragment still traces back
    /// (ReplacementTrackerBase); a transformed edge or face is split at the point in its master's
    /// space (TransformedEdge, TransformedFace); a closed piece that is smooth only on its other
    /// end is appended the right way round (SmoothCompositeCurve); a fillet weld takes a new side
    /// count (WeldDataFactory).
    /// </summary>
    public class ReplacementTransformedTopologyAndWeldTests
    {
        [Fact]
        public void ASplitThatKeepsTheOriginalStillTracesBack()
        {
            var original = Fake.Of<IEdge>((m, a) => null);
            var piece = Fake.Of<IEdge>((m, a) => null);
            var tracker = new EdgeReplacementTracker(new[] { original });
            tracker.OnSplitEdge(original, new List<IEdge> { original, piece });

            ICollection<IEdge> found = null;
            Assert.True(System.Threading.Tasks.Task.Run(() => found = tracker.OriginalItems(original)).Wait(5000));
            Assert.Equal(new[] { original }, found);
            Assert.Equal(new[] { original }, tracker.OriginalItems(piece));
        }

        [Fact]
        public void TransformedTopologyIsSplitAtThePointInTheMastersSpace()
        {
            var points = new List<Point3D>();
            Func<System.Reflection.MethodInfo, object[], object> answer = (m, a) =>
            {
                if (m.Name == "Split")
                    points.Add((Point3D)a[0]);
                return null;
            };
            Matrix shift = Matrix.CreateTranslation(10, 0, 0);

            new TransformedEdge(Fake.Of<IEdge>(answer), shift).Split(new Point3D(11, 0, 0), null);
            new TransformedFace(Fake.Of<IFace>(answer), shift).Split(new Point3D(12, 0, 0), true, null);

            Assert.Equal(new[] { new Point3D(1, 0, 0), new Point3D(2, 0, 0) }, points);
        }

        [Fact]
        public void AClosedPieceSmoothOnlyAtItsEndIsAppendedReversed()
        {
            var composite = new SmoothCompositeCurve();
            Assert.True(composite.Add(new LineSegment(new Point3D(-1, 0, 0), Point3D.Origin)));
            // A full circle from the origin, leaving it along -X: only its end runs on smoothly.
            var circle = new Circle(new Point3D(0, 1, 0), new Direction(0, -1, 0), new Direction(-1, 0, 0), 1);

            Assert.True(composite.Add(TrimmedCurve.Create(circle, new Interval(0, 2 * Math.PI))));
            Assert.Equal(1, composite.EndTangent.X, 6);
        }

        [Fact]
        public void AFilletWeldTakesANewSideCount()
        {
            var current = (FilletWeldData)Activator.CreateInstance(typeof(FilletWeldData), true);
            var changed = (FilletWeldData)Activator.CreateInstance(typeof(FilletWeldData), true);
            current.SetNumberOfSides(1);
            changed.SetNumberOfSides(2);

            Assert.Equal(1, WeldDataFactory.Update(current, changed));
            Assert.Equal(2, current.NumberOfSides);
        }
    }
}
