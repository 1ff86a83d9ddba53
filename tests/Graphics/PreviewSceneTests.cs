using System.Collections;
using System.Drawing;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;
using BrasaLia;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Graphics
{
    /// <summary>
    /// The preview scene (163 BrasaLia.Scene) that the shell's preview handler (162) shows a file in: made on its
    /// graphics device (123 DxWrapper over the Direct3D 9 stand-in, which loads its effects as the device is made),
    /// it loads the file's triangles and paints (nothing is drawn).
    /// </summary>
    [Collection("Session")]
    public class PreviewSceneTests
    {
        [Fact]
        public void AnStlFileLoadsIntoThePreviewSceneInItsBoxAndTheScenePaints()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".stl");
            // A tetrahedron of 10 mm edges at the origin, in metres, as ASCII STL.
            File.WriteAllText(path, "solid t\n" +
                Facet("0 0 -1", "0 0 0", "0 0.01 0", "0.01 0 0") + Facet("0 -1 0", "0 0 0", "0.01 0 0", "0 0 0.01") +
                Facet("-1 0 0", "0 0 0", "0 0 0.01", "0 0.01 0") + Facet("0.57735 0.57735 0.57735", "0.01 0 0", "0 0.01 0", "0 0 0.01") +
                "endsolid t\n");
            try
            {
                using (var scene = new Scene { Size = new Size(64, 64) })
                using (var bitmap = new Bitmap(64, 64))
                {
                    scene.LoadFile(path);
                    Assert.True((scene.SceneBox.Min - Point3D.Origin).Magnitude < 1e-9, scene.SceneBox.ToString());
                    Assert.True((scene.SceneBox.Max - new Point3D(0.01, 0.01, 0.01)).Magnitude < 1e-9, scene.SceneBox.ToString());
                    scene.DrawToBitmap(bitmap, new Rectangle(0, 0, 64, 64));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// An .obj file (the preview of an .obj, 163 Scene.LoadObjGraphics over 123's OBJ model) whose quad face has
        /// v/vt/vn corners loads into the scene as one body of two triangles, in the quad's box.
        /// </summary>
        [Fact]
        public void AnObjFileWithAQuadFaceLoadsIntoThePreviewSceneAsTwoTrianglesInItsBox()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".obj");
            File.WriteAllText(path, "# quad\nv 0 0 0\nv 2 0 0\nv 2 3 0\nv 0 3 0\nvt 0 0\nvt 1 0\nvt 1 1\nvt 0 1\nvn 0 0 1\n" +
                "f 1/1/1 2/2/1 3/3/1 4/4/1\n");
            try
            {
                using (var scene = new Scene { Size = new Size(64, 64) })
                {
                    scene.LoadFile(path);
                    var bodies = (IDictionary)typeof(Scene).GetField("incompleteBodyDisplays", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scene);
                    var body = (BrasaLia.BodyDisplay)Assert.Single(bodies.Values.Cast<object>());
                    Assert.Equal(2, body.FacetCount);
                    Assert.Equal(6, body.VertexCount);
                    Assert.True((scene.SceneBox.Min - Point3D.Origin).Magnitude < 1e-9, scene.SceneBox.ToString());
                    Assert.True((scene.SceneBox.Max - new Point3D(2, 3, 0)).Magnitude < 1e-9, scene.SceneBox.ToString());
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// A design with a mesh (the program's STL facets import), saved by the program's own save (Session.Save through
        /// its SaveLoadManager, whose BodyFacetsArchiver writes the facets part), holds its body facets where the preview
        /// scene looks for them (BrasaLia.Scene.LoadSCdocGraphics): the main document part by the package's relationship,
        /// the facets part by the main document's, each of the type the scene names.
        /// </summary>
        [Fact]
        public void ADesignSavedByTheProgramHoldsItsBodyFacetsWhereThePreviewSceneReadsThem()
        {
            // Under Mono the first scan of the program's types throws for the missing WPF assemblies; a second one works.
            try { typeof(Session).Module.GetTypes(); } catch (FileNotFoundException) { }
            var session = Session.Current;
            var stl = UserSettings.Default.FileSettings.Stl;
            STLInputOptions importType = stl.ImportType;
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                // The tetrahedron as binary STL (an ASCII file's solid name is traced only when the main window's debug
                // menu, not made here, says so): a header, the triangle count, each triangle's normal and corners.
                string stlPath = Path.Combine(folder, "Tetrahedron.stl");
                using (var writer = new BinaryWriter(File.Create(stlPath)))
                {
                    writer.Write(new byte[80]);
                    writer.Write(4u);
                    foreach (float[] triangle in new[] {
                        new[] { 0, 0, -1f, 0, 0, 0, 0, 0.01f, 0, 0.01f, 0, 0 }, new[] { 0, -1f, 0, 0, 0, 0, 0.01f, 0, 0, 0, 0, 0.01f },
                        new[] { -1f, 0, 0, 0, 0, 0, 0, 0, 0.01f, 0, 0.01f, 0 }, new[] { 0.57735f, 0.57735f, 0.57735f, 0.01f, 0, 0, 0, 0.01f, 0, 0, 0, 0.01f } })
                    {
                        foreach (float value in triangle)
                            writer.Write(value);
                        writer.Write((ushort)0);
                    }
                }
                // The facets import that reads the normals with the corners (ImportFacetsHelper.LoadSTL's reader for it).
                stl.ImportType = STLInputOptions.Sharp;
                IDesign design = session.CreateEmptyDesign("Previewed");
                using (var reader = OblaLio.UserInterface.StlReader.Create(stlPath, LengthType.Meters, true))
                    Assert.True(GraphicsSceneContext.LoadSTL(reader, design.Context.Document, design.RootPart, null, true));

                string path = Path.Combine(folder, "Previewed.scdoc");
                var geometry = new GeometrySerializationOptions(ModelerImplementation.Parasolid, new ModelerVersion(29, 0, 0), SessionCore.SessionCore.ModelerBodyExporter);
                Assert.True(session.Save(design.Context, new Session.SaveOptions(geometry, design.Context.Document) { FilePath = path }));

                using (Package package = Package.Open(path, FileMode.Open, FileAccess.Read))
                {
                    PackageRelationship main = Assert.Single(package.GetRelationshipsByType("http://www.oblalio.com/relationships/internal/mainDocument"));
                    PackagePart document = package.GetPart(main.TargetUri);
                    PackageRelationship facets = Assert.Single(document.GetRelationshipsByType("http://www.oblalio.com/relationships/internal/bodyFacets"));
                    Assert.True(package.PartExists(facets.TargetUri), facets.TargetUri.ToString());
                }
            }
            finally
            {
                stl.ImportType = importType;
                Directory.Delete(folder, true);
            }
        }

        static string Facet(string normal, string a, string b, string c)
        {
            return "facet normal " + normal + "\nouter loop\nvertex " + a + "\nvertex " + b + "\nvertex " + c + "\nendloop\nendfacet\n";
        }
    }
}
