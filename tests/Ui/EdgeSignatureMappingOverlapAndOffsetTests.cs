using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// An edge signature matches an attachment signature given to it
    /// (EdgeSignature); a guide whose profile hits were never set clones (MappingCurve);
    /// pieces of an overlapping composite on a circle keep their place when mirrored or rebuilt
    /// from new segments (OverlappingCompositeCurve); a polygon offset inward past its radius
    /// gives no curve (OffsetHelper).
    /// </summary>
    public class EdgeSignatureMappingOverlapAndOffsetTests
    {
        [Fact]
        public void AnEdgeSignatureMatchesAnAttachmentGivenToIt()
        {
            Type edgeSignature = typeof(OffsetHelper).Assembly.GetType("OblaLio.Modeler.EdgeSignature", true);
            Type points = typeof(List<>).MakeGenericType(typeof(OffsetHelper).Assembly.GetType("OblaLio.Modeler.PointSignature", true));
            object signature = Activator.CreateInstance(edgeSignature, Fake.Of<IEdge>((m, a) => null), Activator.CreateInstance(points));

            Assert.True((bool)edgeSignature.GetMethod("Matches").Invoke(signature, new[] { edgeSignature.GetField("Attachment").GetValue(null), Matrix.Identity }));
        }

        [Fact]
        public void AGuideWithoutProfileHitsClones()
        {
            var guide = new MappingCurve(new List<BlendPoint>(), Matrix.Identity, 1e-5);

            Assert.Null(guide.Clone().IntersectionPointsWithProfiles);
        }

        [Fact]
        public void PiecesOnACircleKeepTheirRangesWhenMirroredOrRebuilt()
        {
            var circle = new Circle(Point3D.Origin, Direction.DirX, Direction.DirY, 1);
            var composite = new OverlappingCompositeCurve(TrimmedCurve.Create(circle, new Interval(1, 3)),
                new[] { new Interval(1, 2), new Interval(2, 3) }, new[] { false, false });

            var mirrored = (OverlappingCompositeCurve)composite.Mirror(new Plane(Point3D.Origin, Direction.DirX));
            var rebuilt = new List<ITrimmedCurve>(composite.ReconstructFromSegments(new[] { TrimmedCurve.Create(circle, new Interval(0, 4)) }));

            Assert.Equal(1, mirrored.OverallInterval.Start, 9);
            Assert.Equal(3, mirrored.OverallInterval.End, 9);
            Assert.Equal(0, rebuilt[0].Interval.Start, 9);
            Assert.Equal(4, rebuilt[1].Interval.End, 9);
        }

        [Fact]
        public void APolygonOffsetInwardPastItsRadiusGivesNoCurve()
        {
            var hexagon = new Polygon(Point3D.Origin, Direction.DirX, Direction.DirY, 1, 6);
            var sketchPlane = new Plane(Point3D.Origin, Direction.DirZ);

            Assert.Empty(OffsetHelper.Offset(TrimmedCurve.Create(hexagon, new Interval(0, 2 * System.Math.PI)), -2, sketchPlane));
        }
    }
}
