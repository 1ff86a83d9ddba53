using System.IO;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Drawing
{
    /// <summary>
    /// Detailing on an annotation plane of a design in the program's session, behind its licence check: a linear
    /// dimension between two points and a GD&amp;T feature-control frame, through the calls the program's commands make
    /// (CreateGeometricToleranceCommand's; the dimension tool and its commands, 144 DimensionTool,
    /// CreateBasicDimensionCommand, and 082 CreatePlanarDimensionCommand, are not built yet), run in a command of the
    /// session. No note can be laid out under Mono (085 FontCache's gdi32 CreateFont is not in libgdiplus), so the
    /// dimension and the frame are read where the program reads them for their text, not from a note.
    /// </summary>
    [Collection("Session")]
    public class AnnotationPlaneTests
    {
        /// <summary>
        /// What the program does for a linear dimension picked between two points on an annotation plane (the
        /// program's helper the PMI import places one with, DimensionCreationHelper.CreateLinearDimension), in a
        /// document whose units are inches: the dimension measures the distance and its text shows it in inches.
        /// </summary>
        [Fact]
        public void ALinearDimensionBetweenTwoPointsReadsTheirDistanceInTheDocumentsUnits()
        {
            TemporaryDocumentHolder holder;
            IDesign design = NewDesign("Dimensioned", out holder);
            IApplicationContext before = Session.ApplicationContext;
            try
            {
                IPart part = design.RootPart;
                // What the units command does for the document (088 AbstractSetUnitsCommand.TryApplyUnits).
                Assert.True(Session.Current.ExecuteCommand("Set Units", delegate
                {
                    DocumentUnitHelper.GetEffectiveUnitsParent(part).DemandUnitsEval.Units = Units.CreateDefaultImperialUnits();
                }));
                Assert.Equal(LengthType.Inch, part.GetUnits().LengthProperties.Type);

                IDatum plane = AnnotationPlane(part);
                // 1.5 inches apart, along X and Y.
                var start = new Point3D(0.0254, 0.0254, 0);
                var end = new Point3D(0.0254 + 0.0254 * 0.9, 0.0254 + 0.0254 * 1.2, 0);
                ILinearDimension dimension = null;
                IDimensionPresentation presentation = null;
                // The main window's context (144 ApplicationContext, set by MainFormHelper.SetupScripting; not built
                // yet), which the planar geometry asks whether super sketching is on: it is not, as when a window opens.
                Session.ApplicationContext = NotSketching.Create();
                Assert.True(Session.Current.ExecuteCommand("Create Dimension", delegate
                {
                    // DimensionCreationHelper.CreateLinearDimensionByDirection: short extension segments at the two
                    // points, square to the line between them in the plane, the planar linear geometry between them ...
                    IPlane dimensionPlane = new Plane(plane.Frame.Origin, plane.Frame.DirX, plane.Frame.DirY);
                    Direction along = (dimensionPlane.ProjectPoint(start).Point - dimensionPlane.ProjectPoint(end).Point).Direction;
                    Direction across = Direction.Cross(along, dimensionPlane.DirZ);
                    double gap = DetailSettingsHelper.GetSettings(plane).ExtensionLineGap / 10.0;
                    var atStart = new FreeLineSegment(start, start + across * gap);
                    var atEnd = new FreeLineSegment(end, end + across * gap);
                    ILinearDimensionGeometry geometry = DimensionCreationHelper.CreatePlanarMainLinearDimensionGeometry(atStart, atEnd, Matrix.Identity, Matrix.Identity, null,
                        null, false, false, dimensionPlane, null, null, plane.Context, BuildVersion.DefaultDimensionVersion, false, false, false, out _);
                    Assert.True(geometry.IsValid);
                    // ... and CreateStaticDatumLinearDimension's dimension with its presentation (its text note waits on
                    // the fonts, see ANoteCreatedOnAnAnnotationPlaneStandsThereAtThePointWithItsText).
                    DimensionCreationHelper.CreateTwoPickLinearDimension(null, null, plane, atStart, atEnd, null, null, plane, geometry, new Point3D(0, 0.06, 0), null,
                        out _, out dimension, out presentation);
                }));

                Assert.NotNull(dimension);
                Assert.NotNull(presentation);
                Assert.Same(plane, presentation.Parent);
                Assert.Equal(0.0254 * 1.5, dimension.Value, 9);
                // The value the dimension's text shows (DimensionTextReference), in the units of the document it is in.
                string shown;
                Assert.True(DimensionTextReference.TryGetDimensionTextString(dimension, presentation, out shown));
                Assert.Equal("1.5in", shown);
            }
            finally
            {
                Session.ApplicationContext = before;
                holder.Dispose();
            }
        }

        /// <summary>
        /// A feature-control frame of a tolerance and a datum as the program builds it for a note (the PMI import:
        /// CreateGeometricToleranceCommand's presentation on the plane with its first, empty Position frame, then the
        /// frame of the tolerance and the datum put in its place): each compartment box shows its part
        /// (GeometricToleranceTextReference lays out FeatureControlFrame.CompartmentString per box), and the frame's
        /// text for a drawing export is the glyph and the compartments. (The note the frame stands in waits on the fonts,
        /// see ANoteCreatedOnAnAnnotationPlaneStandsThereAtThePointWithItsText.)
        /// </summary>
        [Fact]
        public void AFeatureControlFrameOfAToleranceAndADatumShowsTheGlyphTheToleranceAndTheDatum()
        {
            TemporaryDocumentHolder holder;
            IDesign design = NewDesign("Toleranced", out holder);
            try
            {
                IDatum plane = AnnotationPlane(design.RootPart);
                IGeometricTolerancePresentation tolerance = null;
                Assert.True(Session.Current.ExecuteCommand("Insert Tolerance", delegate
                {
                    tolerance = GeometricTolerancePresentation.Create(plane);
                    tolerance.Add(new FeatureControlFrame(GeometricCharacteristicSymbol.POSITION, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty));
                    tolerance[0] = new FeatureControlFrame(GeometricCharacteristicSymbol.PERPENDICULARITY, "0.05", "", "A", "", "");
                }));

                Assert.NotNull(tolerance);
                Assert.Same(plane, tolerance.Parent);
                FeatureControlFrame frame = Assert.Single(tolerance);
                string glyph = GDTSymbolUnicodeHelper.GetGDTString(GeometricCharacteristicSymbol.PERPENDICULARITY);
                Assert.False(string.IsNullOrEmpty(glyph));
                Assert.Equal(new[] { glyph, "0.05", "", "A", "", "" }, Enumerable.Range(0, FeatureControlFrame.CompartmentNames.Length).Select(frame.CompartmentString));
                Assert.Equal(glyph + "%%v0.05%%v%%vA", tolerance.FormatForAutoCAD());
            }
            finally
            {
                holder.Dispose();
            }
        }

        /// <summary>
        /// Copying an annotation onto another annotation plane, as a Ctrl-drop on a datum does (170 DatumNode.DoDrop,
        /// AnnotationHelper.CopyAnnotations): the copy stands on the target plane and the original stays on its own.
        /// </summary>
        [Fact]
        public void CopyingAToleranceOntoAnotherPlaneLeavesTheOriginalOnItsPlane()
        {
            TemporaryDocumentHolder holder;
            IDesign design = NewDesign("Copied", out holder);
            try
            {
                IDatum plane = AnnotationPlane(design.RootPart);
                IDatum target = AnnotationPlane(design.RootPart);
                IGeometricTolerancePresentation tolerance = null;
                System.Collections.Generic.ICollection<IEvaluation> copies = null;
                Assert.True(Session.Current.ExecuteCommand("Insert Tolerance", delegate
                {
                    tolerance = GeometricTolerancePresentation.Create(plane);
                    tolerance.Add(new FeatureControlFrame(GeometricCharacteristicSymbol.POSITION, "0.1", "", "A", "", ""));
                }));
                Assert.True(Session.Current.ExecuteCommand("Copy", delegate
                {
                    copies = OblaLio.Annotations.AnnotationHelper.CopyAnnotations(new System.Collections.Generic.List<IEvaluation> { tolerance }, target);
                }));

                IEvaluation copy = Assert.Single(copies);
                Assert.NotSame(tolerance, copy);
                Assert.Same(plane, tolerance.Parent);
                Assert.Same(target, copy.Parent);
            }
            finally
            {
                holder.Dispose();
            }
        }

        /// <summary>
        /// The main window's application context as a window shows it before anything is sketched: every member gives
        /// its type's default (no super sketch, no sketch container, not headless).
        /// </summary>
        class NotSketching : System.Runtime.Remoting.Proxies.RealProxy
        {
            NotSketching(System.Type type) : base(type) { }

            public static IApplicationContext Create()
            {
                var sketch = (ISuperSketchContext)new NotSketching(typeof(ISuperSketchContext)).GetTransparentProxy();
                var context = new NotSketching(typeof(IApplicationContext)) { superSketch = sketch };
                return (IApplicationContext)context.GetTransparentProxy();
            }

            ISuperSketchContext superSketch;

            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage message)
            {
                var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)message;
                var method = (System.Reflection.MethodInfo)call.MethodBase;
                object result = method.Name == "get_SuperSketchContext" ? superSketch
                    : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? System.Activator.CreateInstance(method.ReturnType) : null;
                return new System.Runtime.Remoting.Messaging.ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>An annotation plane as the program makes one for detailing (007 PmiAnnotationsHelper).</summary>
        static IDatum AnnotationPlane(IPart part)
        {
            IDatum datum = null;
            Assert.True(Session.Current.ExecuteCommand("Annotation Plane", delegate
            {
                datum = Datum.CreateComplete(part, Plane.PlaneXY, DatumType.Construction, Presentation.GetPresentation(part.Context).DefaultLayer, OblaLio.Annotations.AnnotationHelper.AnnotationPlaneDefaultName);
            }));
            Assert.NotNull(datum);
            return datum;
        }

        /// <summary>
        /// A new design made in its own command and held as the program holds the first window's design, after what the
        /// program's start does before a window opens (as SketchCommandTests.NewDesign).
        /// </summary>
        static IDesign NewDesign(string name, out TemporaryDocumentHolder holder)
        {
            var session = Session.Current;
            if (DefaultModeler.Modeler == null)
            {
                Assert.True(session.StartAcis(Path.GetDirectoryName(typeof(Session).Assembly.Location)));
                (DefaultModeler.Modeler as MixedModeler)?.InitializeUndo();
                UndoManagerBase.Instance.DocumentLevelUndoRedo = true;
                UndoManagerBase.Instance.Initialize(UserSettings.Default.MaxUndoSteps);
            }
            IDesign design = null;
            TemporaryDocumentHolder made = null;
            Assert.True(session.ExecuteCommand("New Design", delegate
            {
                design = session.CreateEmptyDesign(name);
                made = new TemporaryDocumentHolder(design.Context.Document);
                UndoManagerBase.Instance.ActiveDocument = design.Context.Document;
            }));
            holder = made;
            return design;
        }
    }
}
