using System.Collections.Generic;
using System.Drawing;
using System.IO;
using OblaLio.Geometry;
using OblaLio.PolylineCurveFitter;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// An ASCII STL whose first solid has no facets still shows its later solids in the
    /// preview scene (163 Scene.StlReader); a segment given twice is chained into one polyline (PolyHelper); a copy of
    /// a pick on a moved mesh stays where the pick is (MeshPoint.CreateCopy).
    /// </summary>
    [Collection("Session")]
    public class PreviewStlPolylineAndMeshPointTests
    {
        [Fact]
        public void AnStlWhoseFirstSolidIsEmptyShowsItsLaterSolidInThePreview()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".stl");
            File.WriteAllText(path, "solid empty\nendsolid empty\nsolid t\n" +
                Facet("0 0 -1", "0 0 0", "0 0.01 0", "0.01 0 0") + Facet("0 -1 0", "0 0 0", "0.01 0 0", "0 0 0.01") +
                Facet("-1 0 0", "0 0 0", "0 0 0.01", "0 0.01 0") + Facet("0.57735 0.57735 0.57735", "0.01 0 0", "0 0.01 0", "0 0 0.01") +
                "endsolid t\n");
            try
            {
                using (var scene = new BrasaLia.Scene { Size = new Size(64, 64) })
                {
                    scene.LoadFile(path);
                    Assert.True((scene.SceneBox.Max - new Point3D(0.01, 0.01, 0.01)).Magnitude < 1e-9, scene.SceneBox.ToString());
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ASegmentGivenTwiceIsChainedIntoOnePolyline()
        {
            var a = new Point3D(0, 0, 0);
            var b = new Point3D(1, 0, 0);
            var helper = new PolyHelper();

            helper.Build(new List<Point3D> { a, b, a, b });

            Assert.Single(helper.PolyList);
        }

        [Fact]
        public void ACopyOfAPickOnAMovedMeshStaysAtThePick()
        {
            var mesh = Fake.Of<IMesh>((m, args) => m.Name == "get_MasterTransform" ? Matrix.CreateTranslation(new Vector(1, 0, 0)) : null);
            var curve = OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(Point3D.Origin));
            MeshPoint pick = MeshPoint.Create(mesh, MeshHitInfoInternal.CreateVertexHitInfo(Point3D.Origin, 0, 0), curve);

            IMeshPoint copy = MeshPoint.CreateCopy(pick);

            Assert.Equal(new Point3D(1, 0, 0), copy.HitPointCurve.StartPoint);
        }

        static string Facet(string normal, string a, string b, string c)
        {
            return "facet normal " + normal + "\nouter loop\nvertex " + a + "\nvertex " + b + "\nvertex " + c + "\nendloop\nendfacet\n";
        }
    }
}
