using System;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A weld can be made intermittent (AWeldData); a chain's length
    /// parameter past its end runs on (CompositeCurve); a rotation about a cylinder's axis keeps it
    /// (CombineHelper); copies and deletions reach every curve of an edge (CurveEdgeTracker); a
    /// point with no projection gives no normal line (FaceGeometry); a later shared neighbour can
    /// be the common face (FaceHelper).
    /// </summary>
    public class WeldCurveAndFaceHelpersTests
    {
        static IFace Face(Dictionary<IFace, IFace[]> adjacent)
        {
            IFace face = null;
            face = Fake.Of<IFace>((m, a) => m.Name == "get_AdjacentFaces" ? new List<IFace>(adjacent[face]) : null);
            return face;
        }

        [Fact]
        public void AWeldCanBeMadeIntermittent()
        {
            var weld = (FilletWeldData)Activator.CreateInstance(typeof(FilletWeldData), true);

            weld.SetIsIntermittent(true);

            Assert.True(weld.IsIntermittent);
        }

        [Fact]
        public void ALengthPastTheChainEndRunsOnFromTheEnd()
        {
            var chain = new CompositeCurve(TrimmedCurve.Create(new Line(Point3D.Origin, Direction.DirX), new Interval(0, 1)));

            Assert.True(chain.TryGetLengthParam(1, 2, out double end));
            Assert.Equal(3, end, 9);
        }

        [Fact]
        public void ARotationAboutTheCylinderAxisKeepsTheCylinder()
        {
            var cylinder = new Cylinder(Point3D.Origin, Direction.DirZ, 1);

            Assert.True(CombineHelper.IsTransformationAlongSurface(Matrix.CreateRotationAboutAxis(new Line(Point3D.Origin, Direction.DirZ), 1), cylinder));
        }

        [Fact]
        public void CopiesAndDeletionsReachEveryCurveOfAnEdge()
        {
            var curve1 = Fake.Of<ITrimmedCurve>((m, a) => null);
            var curve2 = Fake.Of<ITrimmedCurve>((m, a) => null);
            var kept = Fake.Of<IEdge>((m, a) => null);
            var copy = Fake.Of<IEdge>((m, a) => null);
            var deleted = Fake.Of<IEdge>((m, a) => null);
            var map = new MultiValueDictionary<ITrimmedCurve, IEdge>();
            map.Add(curve1, kept);
            map.Add(curve1, deleted);
            map.Add(curve2, deleted);
            var tracker = new CurveEdgeTracker(null, map);

            ((ITracker)tracker).Start(null);
            ((ICopyEdgeTracker)tracker).OnCopyEdge(kept, copy);
            ((IDeleteEdgeTracker)tracker).OnDeleteEdge(deleted);
            ((ITracker)tracker).Stop(null);

            Assert.Equal(new[] { kept, copy }, map.GetValues(curve1));
            Assert.DoesNotContain(deleted, map.GetValues(curve2));
        }

        [Fact]
        public void APointWithNoProjectionGivesNoNormalLine()
        {
            var face = Fake.Of<IFace>((m, a) => null);

            Assert.Null(FaceGeometry.NormalLine(face, Point3D.Origin));
        }

        [Fact]
        public void ALaterSharedNeighbourCanBeTheCommonFace()
        {
            var adjacent = new Dictionary<IFace, IFace[]>();
            IFace a = Face(adjacent), b = Face(adjacent), c = Face(adjacent), s1 = Face(adjacent), s2 = Face(adjacent);
            adjacent[a] = new[] { b, s1, s2 };
            adjacent[b] = new[] { a, s1, s2 };
            adjacent[c] = new[] { s2 };

            Assert.Same(s2, FaceHelper.GetSingleCommonFace(new List<IFace> { a, b, c }));
        }
    }
}
