using System.Globalization;
using System.IO;
using System.Threading;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Graphics
{
    /// <summary>
    /// OBJ files read through DxWrapper.ObjReader (123's OBJ model): by the program's OBJ import
    /// (ImportFacetsHelper.LoadOBJ: GraphicsSceneContext.LoadObj) and by the rules that import and the .obj preview
    /// rest on.
    /// </summary>
    [Collection("Session")]
    public class ObjImportTests
    {
        static string WriteObj(string text)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".obj");
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void AnObjFileInMillimetresIsImportedIntoAMeshBodyWithItsFacets()
        {
            IDesign design = Session.Current.CreateEmptyDesign("Imported");
            string path = WriteObj("v 0 0 0\nv 2 0 0\nv 2 3 0\nv 0 3 0\nf 1 2 3\nf 1 3 4\n");
            try
            {
                Assert.True(GraphicsSceneContext.LoadObj(path, LengthType.Millimeters, design.Context.Document, design.RootPart, null, true));
            }
            finally
            {
                File.Delete(path);
            }

            IMesh mesh = Assert.Single(design.RootPart.GetChildren<IMesh>());
            Point3D[] expected = { new Point3D(0, 0, 0), new Point3D(0.002, 0, 0), new Point3D(0.002, 0.003, 0),
                new Point3D(0, 0, 0), new Point3D(0.002, 0.003, 0), new Point3D(0, 0.003, 0) };
            AmfMeshTests.AssertSameTriangles(expected, AmfMeshTests.Triangles(mesh));
        }

        /// <summary>
        /// A PLY file read by the reader of the program's PLY import (VrmlEtcReader, which ImportFacetsHelper.LoadVRMLetc
        /// runs; the mesh is then built by the native mesh builder, which is not here), scaled from millimetres.
        /// </summary>
        [Fact]
        public void APlyFileInMillimetresIsReadIntoItsTriangleInMetres()
        {
            string path = WriteObj("ply\nformat ascii 1.0\nelement vertex 3\nproperty float x\nproperty float y\nproperty float z\n" +
                "element face 1\nproperty list uchar int vertex_indices\nend_header\n0 0 0\n2 0 0\n2 3 0\n3 0 1 2\n");
            try
            {
                using (VrmlEtcReader reader = VrmlEtcReader.Create(path, FileTypes.PLY, LengthType.Millimeters))
                {
                    Assert.True(reader.Read(null));
                    AmfMeshTests.AssertSameTriangles(new[] { new Point3D(0, 0, 0), new Point3D(0.002, 0, 0), new Point3D(0.002, 0.003, 0) },
                        new[] { Assert.Single(reader.AllVertices).Item1 });
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Its vertex colours in 0..1 are read with a dot whatever the locale, as its coordinates are.
        /// </summary>
        [Fact]
        public void APlyFileWithFractionalVertexColoursIsReadUnderAGermanLocale()
        {
            string path = WriteObj("ply\nformat ascii 1.0\nelement vertex 3\nproperty float x\nproperty float y\nproperty float z\n" +
                "property float red\nproperty float green\nproperty float blue\nelement face 1\nproperty list uchar int vertex_indices\n" +
                "end_header\n0 0 0 0.5 0.5 0.5\n2 0 0 0.5 0.5 0.5\n2 3 0 0.5 0.5 0.5\n3 0 1 2\n");
            var previous = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                using (VrmlEtcReader reader = VrmlEtcReader.Create(path, FileTypes.PLY, null))
                {
                    Assert.True(reader.Read(null));
                    Assert.Equal(3, Assert.Single(reader.AllVertices).Item1.Length);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
                File.Delete(path);
            }
        }

        /// <summary>
        /// The corner forms v, v/vt, v//vn and v/vt/vn, negative indices counting back from the last read, a pentagon
        /// split into a fan of three triangles, and a corner without a normal taking its facet's.
        /// </summary>
        [Fact]
        public void TheReaderTakesEachCornerFormAndSplitsAFaceIntoAFan()
        {
            string path = WriteObj("o pentagon\nv 0 0 0\nv 1 0 0\nv 2 1 0\nv 1 2 0\nv 0 1 0\nvt 0.25 0.75\nvn 1 0 0\n" +
                "g first\nf -5//1 -4/1 -3/-1/-1 -2 -1\nv 0 0 1\nf 1 2 6\n");
            try
            {
                using (var reader = new DxWrapper.ObjReader(2.0))
                {
                    Assert.True(reader.ReadObj(path));
                    Assert.Equal(4, reader.FacetCount);
                    Assert.Equal(12, reader.VertexCount);
                    int[] positionOf = { 0, 1, 2, 0, 2, 3, 0, 3, 4, 0, 1, 5 };
                    Point3D[] positions = { new Point3D(0, 0, 0), new Point3D(2, 0, 0), new Point3D(4, 2, 0), new Point3D(2, 4, 0),
                        new Point3D(0, 2, 0), new Point3D(0, 0, 2) };
                    for (int i = 0; i < positionOf.Length; i++)
                        Assert.True((reader.GetVertex(i).Position - positions[positionOf[i]]).Magnitude < 1e-6, $"corner {i}: {reader.GetVertex(i).Position}");

                    // The first corner has its normal (+x); the fan's others take their facet's (+z), the last facet's -y.
                    Assert.Equal(Direction.DirX, reader.GetVertex(0).Normal);
                    Assert.Equal(Direction.DirZ, reader.GetVertex(1).Normal);
                    Assert.Equal(Direction.DirX, reader.GetVertex(3).Normal);
                    Assert.Equal(Direction.DirZ, reader.GetVertex(5).Normal);
                    Assert.Equal(-Direction.DirY, reader.GetVertex(9).Normal);
                    // v/vt and v/vt/vn corners have their texture coordinates, the others none.
                    Assert.Equal(new[] { 0f, 0.25f, 0.25f, 0f }, new[] { reader.GetVertex(0).TextureU, reader.GetVertex(1).TextureU, reader.GetVertex(2).TextureU, reader.GetVertex(5).TextureU });
                    Assert.Equal(0.75f, reader.GetVertex(2).TextureV);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AFileThatCantBeReadOrHoldsNoFacetReadsNothing()
        {
            string noFacet = WriteObj("v 0 0 0\nv 1 0 0\nf 1 2\n");
            string badIndex = WriteObj("v 0 0 0\nv 1 0 0\nv 0 1 0\nf 1 2 4\n");
            try
            {
                foreach (string path in new[] { noFacet + ".missing", noFacet, badIndex })
                    using (var reader = new DxWrapper.ObjReader(1.0))
                    {
                        Assert.False(reader.ReadObj(path), path);
                    }
            }
            finally
            {
                File.Delete(noFacet);
                File.Delete(badIndex);
            }
        }
    }
}
