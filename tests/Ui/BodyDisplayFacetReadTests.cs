using System;
using System.IO;
using System.Reflection;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Loose facets with a trailing index are read (BodyDisplay.ReadFacets); a face's odd
    /// count of short edge indices reads back with the data after it in place (BodyDisplay.FacetsArchive);
    /// an edge with one face is drawn as laminar, a straight edge as regular (BodyDisplay.EdgeKinds).
    /// </summary>
    public class BodyDisplayFacetReadTests
    {
        [Fact]
        public void LooseFacetsWithATrailingIndexAreRead()
        {
            var display = (BodyDisplay)Activator.CreateInstance(typeof(BodyDisplay), true);

            Assert.True(display.ReadFacets(new float[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 }, new[] { 0, 1, 2, 0 }));
        }

        [Fact]
        public void AFaceWithAnOddCountOfEdgeIndicesReadsBackWithTheDataAfterItInPlace()
        {
            var face = new FaceInfo();
            face.CreateFacetsVertices(3);
            var vertices = face.GetFacetsVertices();
            vertices[0] = new FaceVertex(0, 0, 0, 0, 0, 1, 0, 0);
            vertices[1] = new FaceVertex(1, 0, 0, 0, 0, 1, 0, 0);
            vertices[2] = new FaceVertex(0, 1, 0, 0, 0, 1, 0, 0);
            face.CreateFacetsIndices(3, 3);
            face.CreateEdgesIndices(3, 3);
            face.CreateEdgesRanges(1);
            for (int i = 0; i < 3; i++)
            {
                face.GetFacetsIndices()[i] = i;
                face.GetEdgesIndices()[i] = i;
            }
            var display = (BodyDisplay)Activator.CreateInstance(typeof(BodyDisplay), true);
            var write = typeof(BodyDisplay).GetMethod("WriteFaceInfo", BindingFlags.NonPublic | BindingFlags.Instance);
            Type writerType = write.GetParameters()[0].ParameterType;
            var read = typeof(BodyDisplay).GetMethod("ReadFaceInfo", BindingFlags.NonPublic | BindingFlags.Instance);
            Type readerType = read.GetParameters()[0].ParameterType;
            var stream = new MemoryStream();
            var writer = Activator.CreateInstance(writerType, stream, 4096);
            write.Invoke(display, new object[] { writer, face, 0, 0, false });
            writerType.GetMethod("Write", new[] { typeof(int) }).Invoke(writer, new object[] { 4711 });
            writerType.GetMethod("Flush").Invoke(writer, null);

            stream.Position = 0;
            var reader = Activator.CreateInstance(readerType, stream, 4096);
            Assert.True((bool)read.Invoke(display, new[] { reader }));
            Assert.Equal(4711, readerType.GetMethod("ReadInt32").Invoke(reader, null));
        }

        [Fact]
        public void AnEdgeWithOneFaceIsLaminarAndAStraightEdgeRegular()
        {
            var getEdgeType = typeof(BodyDisplay).GetMethod("GetEdgeType", BindingFlags.NonPublic | BindingFlags.Static);
            Func<EdgeType, object> kind = type => getEdgeType.Invoke(null, new object[] { Fake.Of<IEdge>((m, a) => m.Name == "get_Type" ? (object)type : null) });

            Assert.Equal(EdgeByType.Laminar, kind(EdgeType.Laminar));
            Assert.Equal(EdgeByType.Regular, kind(EdgeType.Line));
        }
    }
}
