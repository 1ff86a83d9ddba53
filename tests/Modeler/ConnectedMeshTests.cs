using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Modeler
{
    public class ConnectedMeshTests
    {
        /// <summary>
        /// The unit square as two triangles given corner by corner, as a facet import gives them
        /// (ConnectedMesh.Create of the points): the glue's UniqueVertexFinder makes the diagonal's twice-given ends
        /// one vertex each, numbered in the order the points first stand for them, and the selection walk
        /// (ExpandSelection) and the Euler count of a selection (EulerNumberofSelection) go over the indexed mesh.
        /// </summary>
        [Fact(Skip = "Blocked: no mesh can be made here. Every ConnectedMesh is built and read by the program's native mesh code (100 Module1.Native.cs: CreateConnectedMeshFromIndexedTriangles, ConnectedMeshTriangle, ConnectedMeshVertexPosition...), which is not here: under Mono ConnectedMesh.Create of these points throws BadImageFormatException (Method has zero rva) once the glue calls it; the computations 100 does in managed code (UniqueVertexFinder, NormalizeTriple, the KD tree and boxification glue) are private or internal, and 144_OblaLio's assembly gives the tests no InternalsVisibleTo")]
        public void TwoTrianglesOfASquareShareTheirDiagonal()
        {
            var a = new Point3D(0, 0, 0);
            var b = new Point3D(1, 0, 0);
            var c = new Point3D(1, 1, 0);
            var d = new Point3D(0, 1, 0);
            using (ConnectedMesh mesh = ConnectedMesh.Create(new[] { a, b, c, a, c, d }))
            {
                Assert.Equal(4, mesh.VertexCount());
                Assert.Equal(2, mesh.FaceCount());
                Assert.Equal(5, mesh.EdgeCount());
                Assert.Equal(d, mesh.Vertices[3].Position);
                Assert.Equal(new[] { 0, 1 }, mesh.ExpandSelection(new[] { 0 }));
                // V - E + F of a disc: 4 - 5 + 2.
                Assert.True(mesh.EulerNumberofSelection(new[] { 0, 1 }, out int euler));
                Assert.Equal(1, euler);
            }
        }
    }
}
