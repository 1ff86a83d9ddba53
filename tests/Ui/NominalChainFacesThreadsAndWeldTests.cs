using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A chain whose first edge joined reversed and whose start vertex is
    /// gone still starts at its far end, not at the inner joint (NominalEdgeChain); two faces with
    /// one smooth and one sharp common edge are smoothly connected (NominalFaceHelper); a null
    /// entry among the items asked for survivors is skipped, not dereferenced (NominalHelper); a
    /// thread size with no name can be a set key (NominalThreadSize); connected collinear weld
    /// segments keep both pieces instead of throwing (FilletWeldHelper, OblaLio.3). The internal
    /// weld data constructor is reached by name.
    /// </summary>
    public class NominalChainFacesThreadsAndWeldTests
    {
        static IVertex Vertex(Point3D position, bool deleted = false)
        {
            return Fake.Of<IVertex>((m, args) =>
                m.Name == "get_Position" ? (object)position
                : m.Name == "get_IsDeleted" ? (object)deleted
                : null);
        }

        static INominalEdge Edge(IVertex start, IVertex end)
        {
            var modelerEdge = Fake.Of<IEdge>((m, args) =>
                m.Name == "get_Start" ? start
                : m.Name == "get_End" ? end
                : m.Name == "get_StartPoint" ? (object)start.Position
                : m.Name == "get_EndPoint" ? (object)end.Position
                : null);
            return Fake.Of<INominalEdge>((m, args) => m.Name == "get_ModelerEdge" ? modelerEdge : null);
        }

        [Fact]
        public void AChainWhoseReversedFirstEdgeLostItsStartVertexStartsAtItsFarEnd()
        {
            IVertex joint = Vertex(Point3D.Origin);
            IVertex far = Vertex(new Point3D(1, 0, 0));
            IVertex gone = Vertex(new Point3D(0, 1, 0), deleted: true);

            var chain = new NominalEdgeChain();
            Assert.True(chain.Add(Edge(joint, far)));
            // This edge starts at the chain's start, so it is put first and runs backward.
            Assert.True(chain.Add(Edge(joint, gone)));

            Assert.Equal(new Point3D(0, 1, 0), chain.StartPosition);
        }

        [Fact]
        public void FacesWithOneSmoothAndOneSharpCommonEdgeAreSmoothlyConnected()
        {
            var sharp = Fake.Of<IEdge>((m, args) => m.Name == "get_IsSmooth" ? (object)false : null);
            var smooth = Fake.Of<IEdge>((m, args) => m.Name == "get_IsSmooth" ? (object)true : null);
            var modelerFace = Fake.Of<IFace>((m, args) =>
                m.Name == "GetCommonEdges" ? new List<IEdge> { sharp, smooth } : null);
            var face1 = Fake.Of<INominalFace>((m, args) => m.Name == "get_ModelerFace" ? modelerFace : null);
            var face2 = Fake.Of<INominalFace>((m, args) => m.Name == "get_ModelerFace" ? modelerFace : null);

            Assert.True(NominalFaceHelper.IsSmoothConnected(face1, face2));
        }

        [Fact]
        public void ANullEntryAmongTheItemsAskedForSurvivorsIsSkipped()
        {
            var alive = Fake.Of<IEvaluation>((m, args) => m.Name == "get_IsDeleted" ? (object)false : null);

            ICollection<IEvaluation> survivors = NominalHelper.GetSurvivors(new List<IEvaluation> { alive, null });

            Assert.Equal(new[] { alive }, survivors.ToArray());
        }

        [Fact]
        public void AThreadSizeWithNoNameCanBeASetKey()
        {
            var size = new NominalThreadSize(null, 0.01, 0.008);
            var sizes = new HashSet<NominalThreadSize> { size };

            Assert.Contains(size, sizes);
        }

        [Fact]
        public void ConnectedCollinearWeldSegmentsKeepBothPieces()
        {
            var curves = new List<ITrimmedCurve>
            {
                new LineSegment(Point3D.Origin, new Point3D(1, 0, 0)),
                new LineSegment(new Point3D(1, 0, 0), new Point3D(3, 0, 0)),
            };
            var data = (FilletWeldData)typeof(FilletWeldData)
                .GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null,
                    new[] { typeof(IList<ITopology>), typeof(IList<ITrimmedCurve>) }, null)
                .Invoke(new object[] { null, curves });

            IWeldGeometry weld = FilletWeldHelper.GetFilletWeldGeometry(data, true, default(BuildVersion.MajorReleaseVersions));

            WeldWire wire = Assert.Single(weld.Wires);
            Assert.Equal(2, wire.NPolylines);
            Assert.Equal(1, wire.GetCurve(0).Length, 9);
            Assert.Equal(2, wire.GetCurve(1).Length, 9);
        }
    }
}
