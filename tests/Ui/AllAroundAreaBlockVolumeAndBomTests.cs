using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// An all around feature asked for from an edge with one face is
    /// refused, not a crash (AllAroundFeature); a mesh's area value compares and reports its
    /// mesh (AreaDerivedValue); a block volume's moniker converted to another type still resolves
    /// (BlockVolumeMoniker); a user's value in a bill of materials cell outlives a new computed
    /// value (BomColumn).
    /// </summary>
    public class AllAroundAreaBlockVolumeAndBomTests
    {
        [Fact]
        public void AnAllAroundFeatureFromASheetsFreeEdgeIsRefused()
        {
            // A U-shaped sheet along X: faces a, b, c; the two bends join a-b and b-c, and the
            // picked edge is a's free edge, which has one face.
            var a = Fake.Of<INominalFace>((m, args) => null);
            var b = Fake.Of<INominalFace>((m, args) => null);
            var c = Fake.Of<INominalFace>((m, args) => null);
            var edges = new List<INominalEdge>();
            INominalBody body = Fake.Of<INominalBody>((m, args) => m.Name == "get_Edges" ? edges : null);
            INominalEdge free = Edge(body, 0, a);
            edges.Add(free);
            edges.Add(Edge(body, 1, a, b));
            edges.Add(Edge(body, 2, b, c));
            edges.Add(Edge(body, 3, c));

            IAllAroundFeature feature;
            Assert.False(AllAroundFeature.TryCreate(free, out feature));
            Assert.Null(feature);
        }

        static INominalEdge Edge(INominalBody body, double y, params INominalFace[] faces)
        {
            var line = new Line(new Point3D(0, y, 0), Direction.DirX);
            return Fake.Of<INominalEdge>((m, args) =>
                m.Name == "GetGeometry" ? line
                : m.Name == "get_Faces" ? new List<INominalFace>(faces)
                : m.Name == "get_Parent" ? body
                : (object)null);
        }

        [Fact]
        public void AMeshsAreaValueComparesAndReportsItsMesh()
        {
            var mesh = Fake.Of<IMesh>((m, args) => null);
            AreaDerivedValue area = AreaDerivedValue.Create(mesh);

            Assert.True(area.Equals(AreaDerivedValue.Create(mesh)));
            Assert.True(area.IsDependentOn(mesh));
        }

        [Fact]
        public void ABlockVolumesMonikerOfAnotherTypeStillResolves()
        {
            var volume = Fake.Of<IBlockVolume>((m, args) => m.Name == "get_SuperBlock" ? (object)3 : null);
            var blocking = Fake.Of<IBlocking>((m, args) => m.Name == "get_BlockVolumes" ? new List<IBlockVolume> { volume } : null);
            var blockingMoniker = Fake.Of<IMoniker<IBlocking>>((m, args) => m.Name == "Resolve" ? blocking : null);

            IMoniker<IEvaluation> moniker = new BlockVolumeMoniker<IBlockVolume>(blockingMoniker, 3).ConvertToTypedMoniker<IEvaluation>();

            Assert.Same(volume, moniker.Resolve(Fake.Of<IEvalContext>((m, args) => null)));
        }

        [Fact]
        public void AUsersCellValueOutlivesANewComputedValue()
        {
            var column = new BomColumn();
            var row = new BomRow();
            var version = BuildVersion.MajorReleaseVersions.NOM19R1;
            column.SetIntrinsicValue(row, "1", version);
            column.SetUserValue(row, "A-1");

            // A rebuild numbers the row anew.
            column.SetIntrinsicValue(row, "2", version);

            string text;
            Assert.True(column.TryGetValue(row, Units.Default, version, out text));
            Assert.Equal("A-1", text);
        }
    }
}
