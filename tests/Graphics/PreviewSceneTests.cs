using System.Drawing;
using System.IO;
using BrasaLia;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Graphics
{
    /// <summary>
    /// The preview scene (163 BrasaLia.Scene) that the shell's preview handler (162) shows a file in: made on its
    /// graphics device (123 DxWrapper over the Direct3D 9 stand-in, which loads its effects as the device is made),
    /// it loads the file's triangles and paints (nothing is drawn).
    /// </summary>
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

        static string Facet(string normal, string a, string b, string c)
        {
            return "facet normal " + normal + "\nouter loop\nvertex " + a + "\nvertex " + b + "\nvertex " + c + "\nendloop\nendfacet\n";
        }
    }
}
