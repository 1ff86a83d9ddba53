using System.Collections.Generic;
using System.Reflection;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The planar dimension command given no dimension line position places an arc length
    /// dimension, at the arc's midpoint as it does a radius or diameter (CreatePlanarDimensionCommand);
    /// a chamfer face whose new plane the modeler refuses in both orientations is not reported
    /// replaced (SheetMetalUnfoldFormHelper, with the session's modeler behind its transactions).
    /// </summary>
    [Collection("Session")]
    public class ArcLengthDimensionAndChamferFaceTests
    {
        [Fact]
        public void AnArcLengthDimensionWithNoLinePositionIsPlaced()
        {
            TemporaryDocumentHolder holder;
            IDesign design = Sketch.SketchCommandTests.NewDesign("ArcLength", out holder);
            try
            {
                IPart part = design.RootPart;
                CreatePlanarDimensionCommand command = null;
                Assert.True(Session.Current.ExecuteCommand("Create Dimension", delegate
                {
                    ISketchCurveContainer sketch = SketchHelper.DemandSketchCurveContainer(part, null, SketchCurveContainerType.Normal, Plane.PlaneXY);
                    var arc = SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, Presentation.GetPresentation(part.Context).DefaultLayer),
                        new Arc(Point3D.Origin, new Point3D(0.01, 0, 0), new Point3D(0, 0.01, 0), Direction.DirZ), null);
                    IDatum datum = Datum.Create(part, Plane.PlaneXY, DatumType.Reference);
                    command = new CreatePlanarDimensionCommand(Fake.Of<IRootContext>((m, a) => null), new List<IEvaluation> { (IEvaluation)arc }, datum,
                        null, null, null, null, null, DimensionConstraintType.ArcLength, false);
                    // The dimension's text note, made after the dimension, asks the system for its
                    // font (a native call this host lacks), so what Apply throws there is not asserted.
                    Record.Exception(() => command.Apply());
                }));

                Assert.NotNull(command.CreatedDimensionPresentation);
            }
            finally
            {
                holder.Dispose();
            }
        }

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
