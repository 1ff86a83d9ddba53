using System;
using System.Linq;
using System.Reflection;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Modeler
{
    /// <summary>
    /// The vertex welding that the mesh commands run when they make a mesh from triangle corners (100's
    /// ConnectedMesh.Create(Point3D[]), managed code of the mesh glue): its UniqueVertexFinder sorts the corners by X,
    /// then Y, then Z (Sort) and gives every corner the first corner of its run of neighbours in that order that lie
    /// within the length accuracy of each other (SyncMates); Create then numbers one vertex per such first corner and
    /// hands the indexed triangles to the native mesh builder, which is not here. The finder is private to
    /// ConnectedMesh, so the test makes it and runs its two steps as Create does, and reads what each corner maps to.
    /// </summary>
    public class MeshVertexWeldingTests
    {
        [Fact]
        public void CornersOfThreeTrianglesWithinTheLengthAccuracyWeldIntoOneVertex()
        {
            // Three triangles of a quad strip, as a triangle soup: corners 1 and 3 and corners 4 and 6 are the same
            // points, corner 5 lies 5e-9 (under the length accuracy of 1e-8) above corner 2, corner 7 lies 2e-8 (over
            // it) above corners 4 and 6. By hand: six vertices, {0}, {1, 3}, {2, 5}, {4, 6}, {7}, {8}.
            var corners = new[]
            {
                new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(0, 1, 0),
                new Point3D(1, 0, 0), new Point3D(1, 1, 0), new Point3D(0, 1, 5e-9),
                new Point3D(1, 1, 0), new Point3D(1, 1, 2e-8), new Point3D(2, 1, 0),
            };
            int[][] expected = { new[] { 0 }, new[] { 1, 3 }, new[] { 2, 5 }, new[] { 4, 6 }, new[] { 7 }, new[] { 8 } };

            Type finderType = typeof(ConnectedMesh).GetNestedType("UniqueVertexFinder", BindingFlags.NonPublic);
            object finder = finderType.GetConstructors().Single().Invoke(new object[] { corners, 1.0, null });
            finderType.GetMethod("Sort").Invoke(finder, null);
            finderType.GetMethod("SyncMates").Invoke(finder, null);

            var mates = (Array)finderType.GetField("m_index2").GetValue(finder);
            int[] firstCorner = mates.Cast<object>().Select(c => (int)c.GetType().GetField("index").GetValue(c)).ToArray();

            // Each corner maps to a corner of its own vertex, the same one for every corner of that vertex.
            foreach (int[] vertex in expected)
            {
                Assert.Contains(firstCorner[vertex[0]], vertex);
                Assert.All(vertex, corner => Assert.Equal(firstCorner[vertex[0]], firstCorner[corner]));
            }
            // Of corners 2 and 5, corner 2 (the lower z) comes first in the sort, so it stands for both.
            Assert.Equal(2, firstCorner[5]);
            Assert.Equal(6, firstCorner.Distinct().Count());
        }
    }
}
