using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Melmedex.Common.Interop.IcemGateway;
using OblaLio.BlockModeler;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Subset commands name a vertex by its own number and send the volumes
    /// of the number overload (HexaBlocking); an occurrence recorded as failed is found again
    /// (HexaBlocking.19); a mapped face without small-face corners is refused, not sent as a null
    /// command (HexaBlocking.8); a face, vertex or material made under a blocking occurrence is registered
    /// with the master blocking as the master's own (BlockFace/BlockVertex/BlockMaterial.Create).
    /// </summary>
    public class HexaBlockingCommandsTests
    {
        static HexaBlocking Blocking(List<string> commands)
        {
            // The engine is a stand-in that records each Hexa command it is sent.
            var blocking = (HexaBlocking)FormatterServices.GetUninitializedObject(typeof(HexaBlocking));
            GC.SuppressFinalize(blocking);
            var engine = Fake.Of<IIcemHexaBlocking>((m, a) =>
            {
                if (m.Name == "ProcessHexaCommand")
                    commands.Add((string)a[0]);
                return null;
            });
            typeof(HexaBlocking).GetField("icemHexaBlocking", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(blocking, engine);
            return blocking;
        }

        [Fact]
        public void SubsetCommandsNameTheVertexAndTheVolume()
        {
            var commands = new List<string>();
            var blocking = Blocking(commands);
            var vertex = Fake.Of<IBlockVertex>((m, a) => m.Name == "get_HexaNumber" ? (object)12 : null);
            var volume = Fake.Of<IBlockVolume>((m, a) => m.Name == "get_SuperBlock" ? (object)5 : null);

            blocking.SubsetAddEntities("NS", new List<IEvaluation> { vertex });
            blocking.SubsetAddEntities(3, new List<IEvaluation> { volume });

            Assert.Equal(new[] { "subset_add_items NS vertex 1 12 -1", "subset_add_items number 3 block 1 5" }, commands);
        }

        [Fact]
        public void AnOccurrenceRecordedAsFailedIsFound()
        {
            var blocking = Blocking(new List<string>());
            typeof(HexaBlocking).GetField("bodiesWithFailedMesh", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(blocking, new List<INominalBody>());
            var master = Fake.Of<INominalBody>((m, a) => null);
            var occurrence = Fake.Of<INominalBodyOcc>((m, a) => m.Name == "get_Master" ? master : null);

            blocking.AddBodyWithFailedMesh(occurrence);

            Assert.True(blocking.IsBodyWithFailedMesh(occurrence));
        }

        [Fact]
        public void AMappedFaceWithoutSmallFaceCornersIsNotSplit()
        {
            var commands = new List<string>();
            var face = Fake.Of<IBlockFace>((m, a) => m.Name == "get_Structured" ? (object)true : null);

            Assert.Equal(1, Blocking(commands).SplitMappedFaceAuto(face, 0.001));
            Assert.Empty(commands);
        }

        [Fact]
        public void AFaceVertexOrMaterialMadeUnderABlockingOccurrenceIsRegisteredAsTheMastersOwn()
        {
            var registered = new Dictionary<string, object>();
            var master = Fake.Of<IBlocking>((m, a) =>
            {
                if (m.Name.StartsWith("AddBlock"))
                    registered[m.Name] = a[0];
                return null;
            });
            var faceOccurrence = Fake.Of<IBlockFace>((m, a) => null);
            var occurrence = Fake.Of<IBlockingOcc>((m, a) =>
                m.Name == "get_Master" ? master : m.Name == "GetEquivalentOccurrence" ? (a[0] is IBlockFace ? faceOccurrence : Fake.Of(m.ReturnType, (mc, ac) => null)) : null);

            IBlockFace created = OblaLio.BlockFace.Create(occurrence, 1, 2, 0, null, new IBlockVertex[0][]);
            OblaLio.BlockVertex.Create(occurrence, 1, 0, 0, 0, false);
            OblaLio.BlockMaterial.Create(occurrence, "m", 1, true, 0, false, null);

            Assert.Same(faceOccurrence, created);
            Assert.IsType<OblaLio.BlockFace>(registered["AddBlockFace"]);
            Assert.IsType<OblaLio.BlockVertex>(registered["AddBlockVertex"]);
            Assert.IsType<OblaLio.BlockMaterial>(registered["AddBlockMaterial"]);
        }
    }
}
