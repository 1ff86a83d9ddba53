using System.Collections.Generic;
using System.Reflection;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A chamfer face whose new plane the modeler refuses in both orientations is not reported
    /// replaced (SheetMetalUnfoldFormHelper, with the session's modeler behind its transactions).
    /// </summary>
    [Collection("Session")]
    public class ArcLengthDimensionAndChamferFaceTests
    {
        [Fact]
        public void AChamferFaceWhoseNewPlaneTheModelerRefusesBothWaysIsNotReportedReplaced()
        {
            TemporaryDocumentHolder holder;
            Sketch.SketchCommandTests.NewDesign("Unfold", out holder);
            try
            {
                var body = Fake.Of<ISolidBody>((m, a) => null);
                var form = Fake.Of<INominalForm>((m, a) => m.Name == "get_Body" ? body : null);
                var nomBody = Fake.Of<INominalBody>((m, a) => m.Name == "get_Form" ? (object)form : m.Name == "get_Edges" ? new List<INominalEdge>() : null);
                var face = Fake.Of<IFace>((m, a) => m.Name == "get_Geometry" ? (object)Fake.Of<IFaceGeometry>((n, b) => null)
                    : m.Name == "EvalProportion" ? Fake.Of<ISurfaceEvaluation>((n, b) => null)
                    : m.Name == "get_Edges" ? new List<IEdge>() : null);
                var nomFace = Fake.Of<INominalFace>((m, a) => m.Name == "get_ModelerFace" ? (object)face
                    : m.Name == "get_Parent" && m.ReturnType == typeof(INominalBody) ? nomBody : null);

                var replaced = (bool)typeof(SheetMetalUnfoldFormHelper).GetMethod("ReplaceFace", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { nomFace, Plane.PlaneXY });

                Assert.False(replaced);
            }
            finally
            {
                holder.Dispose();
            }
        }
    }
}
