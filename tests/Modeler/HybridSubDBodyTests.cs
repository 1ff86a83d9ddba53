using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Tests.Ui;
using Xunit;

namespace OblaLio.Tests.Modeler
{
    /// <summary>
    /// Moving subdivision vertices of a hybrid body rebuilds the partnered faces of each CAD body
    /// (HybridSubDBody.TransformVertices), each body with only the geometry of its own faces.
    /// </summary>
    public class HybridSubDBodyTests
    {
        [Fact]
        public void EachCadBodyReceivesOnlyTheGeometryOfItsOwnFaces()
        {
            IFace geomA = null, geomB = null;
            IFaceGeometry[] replacedOnB = null;
            var cadA = Fake.Of<ISolidBody>((m, a) => null);
            var cadB = Fake.Of<ISolidBody>((m, a) =>
            {
                if (m.Name == "ReplaceFaceGeometry")
                    replacedOnB = ((ICollection<IFaceGeometry>)a[0]).ToArray();
                return null;
            });
            var subD = Fake.Of<ISubDivBody>((m, a) =>
            {
                if (m.Name == "TransformVertices")
                {
                    ((HybridTracker)a[1]).OnChangeFace(geomA);
                    ((HybridTracker)a[1]).OnChangeFace(geomB);
                    return true;
                }
                if (m.Name != "ConvertToCAD")
                    return null;
                var copies = new List<IFace>();
                foreach (IFace face in (List<IFace>)a[0])
                {
                    var copy = Fake.Of<IFace>((mc, ac) => null);
                    ((CopyTracker)a[1]).OnCopyFace(face, copy);
                    copies.Add(copy);
                }
                return new List<ISolidBody> { Fake.Of<ISolidBody>((mc, ac) => mc.Name == "get_Faces" ? copies : mc.Name == "get_Edges" ? new List<IEdge>() : null) };
            });
            var body = (HybridSubDBody)typeof(HybridSubDBody).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(List<ISolidBody>) }, null)
                .Invoke(new object[] { new List<ISolidBody> { subD, cadA, cadB } });
            geomA = Face(910001, ModelerImplementation.SubD, null);
            geomB = Face(910002, ModelerImplementation.SubD, null);
            IFace topoB = Face(910004, ModelerImplementation.Acis, cadB);
            HybridFace.Resolve(body, geomA).TopoFace = Face(910003, ModelerImplementation.Acis, cadA);
            HybridFace.Resolve(body, geomB).TopoFace = topoB;
            IModeler modeler = DefaultModeler.Modeler;
            DefaultModeler.Modeler = Fake.Of<IModeler>((m, a) => null);
            try
            {
                body.TransformVertices(new Dictionary<IVertex, Point3D>(), Fake.Of<ITracker>((m, a) => null));
            }
            finally
            {
                DefaultModeler.Modeler = modeler;
            }

            Assert.Same(topoB, replacedOnB.Single().Face);
        }

        static IFace Face(int key, ModelerImplementation modeler, ISolidBody body)
        {
            return Fake.Of<IFace>((m, a) => m.ReturnType == typeof(Key<IFace>) ? new Key<IFace>(key, modeler) : m.Name == "get_Body" ? body : null);
        }
    }
}
