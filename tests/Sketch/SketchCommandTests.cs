using System.IO;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Sketch
{
    /// <summary>
    /// Sketching in a design of the program's session, behind its licence check, with the program's plain sketcher
    /// (advanced sketching off, as the program starts: no constraint solver stands behind the sketch). The sketch
    /// commands themselves (082 SketchCurveModificationCommand, CreatePlanarDimensionCommand) run on a window's root
    /// context, which is not built yet (088 IInteractionWindow); each step here is the call that command makes, run
    /// in a command of the session.
    /// </summary>
    [Collection("Session")]
    public class SketchCommandTests
    {
        [Fact]
        public void TwoLinesSketchedEndToEndAreOneChainWithACoincidentEndPoint()
        {
            TemporaryDocumentHolder holder;
            IDesign design = NewDesign("Chain", out holder);
            try
            {
                IPart part = design.RootPart;
                ISketchCurve first = SketchLine(part, new Point3D(0, 0, 0), new Point3D(0.02, 0, 0));
                ISketchCurve second = SketchLine(part, new Point3D(0.02, 0, 0), new Point3D(0.02, 0.01, 0));

                Assert.Same(first.Parent, second.Parent);
                var curves = first.Parent.SketchCurves;
                Assert.Equal(2, curves.Count);

                // The chain the sketch's offset tool makes of the sketch's curves (CurveOffsetHandler:
                // OffsetHelper.GetChainsForOffset): one open chain through both, from the first's start to the second's end.
                // (The chain a click selects, SketchConnectivityHelper.GetSimplePath, finds where lines meet from the
                // modeler's curve intersections, which the ACIS stand-in does not compute.)
                var chain = Assert.Single(OffsetHelper.GetChainsForOffset(curves.Select(c => c.TrimmedCurve).ToList()));
                Assert.Equal(2, chain.Count);
                Assert.False(chain.IsClosed);
                Assert.Equal(
                    new[] { new Point3D(0, 0, 0), new Point3D(0.02, 0.01, 0) }.OrderBy(p => p.X),
                    new[] { chain.StartPoint, chain.EndPoint }.OrderBy(p => p.X));

                // Where they meet, an end point of each line (the curve points the sketch shows and snaps to) at one point.
                ICurvePoint end = Assert.Single(first.GetChildren<ICurvePoint>(), p => p.Evaluation is EndPoint && p.Point == new Point3D(0.02, 0, 0));
                ICurvePoint start = Assert.Single(second.GetChildren<ICurvePoint>(), p => p.Evaluation is EndPoint && p.Point == new Point3D(0.02, 0, 0));
                Assert.NotSame(end, start);
            }
            finally
            {
                holder.Dispose();
            }
        }

        [Fact]
        public void ADimensionPlacedOnASketchedLineReadsItsLength()
        {
            TemporaryDocumentHolder holder;
            IDesign design = NewDesign("Dimensioned", out holder);
            try
            {
                IPart part = design.RootPart;
                ISketchCurve line = SketchLine(part, new Point3D(0.01, 0.01, 0), new Point3D(0.04, 0.05, 0));

                // What CreatePlanarDimensionCommand does for a length on the datum plane of the sketch: the line's
                // curve as seen from the dimension, its planar length geometry, and the dimension with its presentation.
                IPlanarLinearDimension dimension = null;
                IDimensionPresentation presentation = null;
                Assert.True(Session.Current.ExecuteCommand("Create Dimension", delegate
                {
                    IDatum datum = Datum.Create(part, Plane.PlaneXY, DatumType.Reference);
                    var curve = CurveOfSegment.TryCreate(line);
                    var geometry = DimensionCreationHelper.CreatePlanarLengthDimensionGeometry(curve, Matrix.Identity, Matrix.Identity, datum.Plane, null, datum.Context, false);
                    DimensionCreationHelper.CreatePlanarLengthDimension(datum, curve, null, datum, geometry, null, null, out dimension, out presentation);
                }));

                Assert.NotNull(presentation);
                Assert.Equal(0.05, dimension.Value, 9);
                Assert.Equal(line.TrimmedCurve.Length, dimension.Value, 9);
            }
            finally
            {
                holder.Dispose();
            }
        }

        /// <summary>
        /// A sketched line's end point asked for its box in a placement (as a selection's extent is taken through an
        /// occurrence's transform) lies where the transform puts the point, not at the untransformed point.
        /// </summary>
        [Fact]
        public void ACurvePointsBoxLiesWhereTheGivenTransformPlacesThePoint()
        {
            TemporaryDocumentHolder holder;
            IDesign design = NewDesign("PointBox", out holder);
            try
            {
                ISketchCurve line = SketchLine(design.RootPart, new Point3D(0, 0, 0), new Point3D(0.02, 0, 0));
                ICurvePoint end = Assert.Single(line.GetChildren<ICurvePoint>(), p => p.Evaluation is EndPoint && p.Point == new Point3D(0.02, 0, 0));

                Box box = end.GetBoundingBox(Matrix.CreateTranslation(0, 0.01, 0));

                Assert.Equal(new Point3D(0.02, 0.01, 0), box.Center);
            }
            finally
            {
                holder.Dispose();
            }
        }

        /// <summary>
        /// The section plane's datum in a design's root part (as SectionPlaneHelper makes it for a window's section)
        /// answers its survivors, which the selection asks for once the part is gone, with none instead of throwing.
        /// </summary>
        [Fact]
        public void AnImplicitSectionDatumHasNoSurvivorsRatherThanThrowing()
        {
            TemporaryDocumentHolder holder;
            IDesign design = NewDesign("SectionDatum", out holder);
            try
            {
                IImplicitSectionDatum datum = ImplicitSectionDatum.Create(design.RootPart, Plane.PlaneXY);

                Assert.Empty(datum.Survivors);
            }
            finally
            {
                holder.Dispose();
            }
        }

        /// <summary>
        /// A sketch with no curves offers nothing to dimension: the program's helper that places a length dimension on
        /// what was picked (DimensionCreationHelper.TryCreateLengthDimension, as the PMI import places one; the dimension
        /// command itself returns no dimension for an empty selection before it runs) answers false and makes nothing.
        /// </summary>
        [Fact]
        public void ALengthDimensionOnAnEmptySketchIsRefusedNotThrown()
        {
            TemporaryDocumentHolder holder;
            IDesign design = NewDesign("Empty", out holder);
            try
            {
                IPart part = design.RootPart;
                bool placed = true;
                IDimensionPresentation presentation = null;
                IDatum datum = null;
                ISketchCurveContainer sketch = null;
                Assert.True(Session.Current.ExecuteCommand("Create Dimension", delegate
                {
                    datum = Datum.Create(part, Plane.PlaneXY, DatumType.Reference);
                    // The sketch the line command would draw in, with nothing drawn in it.
                    sketch = SketchHelper.DemandSketchCurveContainer(part, null, SketchCurveContainerType.Normal, Plane.PlaneXY);
                    placed = DimensionCreationHelper.TryCreateLengthDimension(datum, sketch, part, Plane.PlaneXY, Point3D.Origin, false, null, out presentation);
                }));

                Assert.Empty(sketch.SketchCurves);
                Assert.False(placed);
                Assert.Null(presentation);
                Assert.Empty(datum.GetChildren<IDimensionPresentation>());
            }
            finally
            {
                holder.Dispose();
            }
        }

        /// <summary>
        /// A copy of a pen stroke's definition (what copying it, and the undo record of a change to it, are made of:
        /// Definition.Clone, CreateBackup) keeps the stroke's construction flag.
        /// </summary>
        [Fact]
        public void ACopiedConstructionPenStrokeStaysConstruction()
        {
            TemporaryDocumentHolder holder;
            IDesign design = NewDesign("Pen", out holder);
            try
            {
                IPenStroke stroke = null;
                Assert.True(Session.Current.ExecuteCommand("Pen stroke", delegate
                {
                    ISketchCurveContainer sketch = SketchHelper.DemandSketchCurveContainer(design.RootPart, null, SketchCurveContainerType.Normal, Plane.PlaneXY);
                    stroke = PenStroke.Create(sketch, new[] { new Point3D(0, 0, 0), new Point3D(0.01, 0.01, 0), new Point3D(0.02, 0, 0) }, null, null);
                    stroke.IsConstruction = true;
                }));

                var copy = (IPenStrokeDef)((IEvaluation)stroke).Definition.Clone();
                Assert.True(copy.IsConstruction);
                Assert.Equal(stroke.Points, copy.Points);
            }
            finally
            {
                holder.Dispose();
            }
        }

        /// <summary>
        /// The box of a group of sketch curves seen through a placement (a translation) is the placed box, not the box
        /// where the curves are drawn.
        /// </summary>
        [Fact]
        public void ASketchCurveGroupsBoxFollowsTheGivenTransform()
        {
            TemporaryDocumentHolder holder;
            IDesign design = NewDesign("Grouped", out holder);
            try
            {
                IPart part = design.RootPart;
                ISketchCurve first = SketchLine(part, new Point3D(0, 0, 0), new Point3D(0.02, 0, 0));
                ISketchCurve second = SketchLine(part, new Point3D(0.02, 0, 0), new Point3D(0.02, 0.01, 0));
                ISketchCurveGroup group = null;
                Assert.True(Session.Current.ExecuteCommand("Group", delegate
                {
                    group = SketchCurveGroup.Create(first.Parent, "Group", SketchCurveGroupType.General, new[] { first, second });
                }));

                Box box = group.GetBoundingBox(Matrix.CreateTranslation(new Vector(0, 0, 0.05)));
                Assert.Equal(new Point3D(0, 0, 0.05), box.Min);
                Assert.Equal(new Point3D(0.02, 0.01, 0.05), box.Max);
            }
            finally
            {
                holder.Dispose();
            }
        }

        /// <summary>
        /// What the sketch-line command does for a new line (SketchCurveModificationCommand.Apply, CreateOrCopyCurves with
        /// no original), in a command of its own as each line of a chain is: the sketch the design context demands for
        /// the line tool (SketchHelper.DemandSketchCurveContainer: no active sketching datum, a normal sketch, the sketching
        /// plane) with the context's current layer (a new window's is its presentation's default layer), and
        /// SketchCurve.CreateComplete; then its Complete, which removes degenerate curves (none here).
        /// </summary>
        static ISketchCurve SketchLine(IPart part, Point3D start, Point3D end)
        {
            ISketchCurve created = null;
            Assert.True(Session.Current.ExecuteCommand("Sketch line", delegate
            {
                ISketchCurveContainer sketch = SketchHelper.DemandSketchCurveContainer(part, null, SketchCurveContainerType.Normal, Plane.PlaneXY);
                var creationInfo = new SketchCurveCreationInfo(sketch, Presentation.GetPresentation(part.Context).DefaultLayer);
                created = SketchCurve.CreateComplete(creationInfo, new LineSegment(start, end), null);
                Assert.False(SketchModifyHelper.MorphSketchHelperRemoveDegen(new System.Collections.Generic.HashSet<ISketchCurve> { created }, sketch.SketchCurves, out _, out _));
            }));
            Assert.NotNull(created);
            Assert.False(created.IsDeleted);
            return created;
        }

        /// <summary>
        /// A new design made in its own command and held as the program holds the first window's design
        /// (TemporaryDocumentHolder; a document no holder keeps is removed when a command ends), after what the program's
        /// start does before a window opens (the modeler, ModelerStarter.StartModeler with Acis, and undo).
        /// </summary>
        internal static IDesign NewDesign(string name, out TemporaryDocumentHolder holder)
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
