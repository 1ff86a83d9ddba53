/*
 * Defines a sketch curve tool that creates one type of DCM constraint and hands most of its
 * behaviour to a handler object that derived tools create and register. Enabling the tool pushes
 * it as the window's selection post-filter, and disabling it clears the selection and pops the
 * filter again. Validity checks and the cursor choice fall through to the handler. A nested
 * pickbox plugin turns box selections into evaluations for the handler. A nested highlight manager
 * collects the curves and points that a constraint button refers to, draws the constraints and
 * dimensions attached to them, and adds preview dimensions for highlighted distance constraints.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Derived tools must assign Handler in their constructor, because OnPickboxSelect dereferences
    /// it directly; the derived tools shown also pass the same object to SetHandler.
    /// </summary>
    internal class ConstraintTool : SketchCurveTool, IShouldRenderMidpoints
    {
        /// <summary>
        /// OnPickboxSelect uses this field, while Cursor and IsValid read the inherited handler;
        /// the derived tools shown assign the same object to both.
        /// </summary>
        public ConstraintHandlerBase Handler;
        /// <summary>
        /// Makes the exterior selection handling run only on the first enable, not on later
        /// re-enables.
        /// </summary>
        private bool firstActivation = true;

        public ConstraintTool(IInteractionWindow interactionWindow, DCMConstraintType constraintType)
            : base(interactionWindow)
        {
            ConstraintType = constraintType;
        }

        public DCMConstraintType ConstraintType { get; private set; }

        public override SectionMode SupportedModes => SectionMode.Sketch | SectionMode.Section | SectionMode.ThreeD;

        /// <summary>
        /// Keeps the requested mode when all of its flags are supported; otherwise it returns the
        /// first supported mode in the order Sketch, Section, ThreeD, and falls back to Sketch. The
        /// loop body runs at most once because every path inside it returns. Since SupportedModes
        /// covers all three flags, any combination of them is returned unchanged.
        /// </summary>
        public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
        {
            while ((SupportedModes & sectionMode) != sectionMode)
            {
                foreach (var supportedMode in Walk.Over(SectionMode.Sketch, SectionMode.Section, SectionMode.ThreeD))
                {
                    if ((SupportedModes & supportedMode) == supportedMode)
                    {
                        return supportedMode;
                    }
                }

                return SectionMode.Sketch;
            }

            return sectionMode;
        }

        public override Cursor Cursor
        {
            get
            {
                // Uses a cursor from the handler only when the handler implements ICustomCursor
                // and returns a non-null cursor; otherwise the base tool's cursor is used.
                if (handler is ICustomCursor handlerWithCursor && handlerWithCursor.Cursor is not null)
                {
                    return handlerWithCursor.Cursor;
                }

                return base.Cursor;
            }
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                // Does nothing when the value is unchanged, so repeated enables do not push the
                // post-filter twice; the break at the end means the loop body runs at most once.
                while (value != base.IsEnabled)
                {
                    base.IsEnabled = value;

                    if (value)
                    {
                        // Registers this tool as the window's selection post-filter for as long as
                        // it stays enabled.
                        Window.PushSelectionPostFilter(this, true);

                        if (firstActivation)
                        {
                            HandleExteriorSelections();

                            firstActivation = false;
                        }
                    }
                    else
                    {
                        // Clear any accumulated selection when this tool deactivates.
                        CurrentContext.SingleSelection = null;

                        // Pops the filter only when this tool is on top, so a filter pushed after
                        // it is left in place.
                        if (Window.CurrentSelectionPostFilter == this)
                        {
                            Window.PopSelectionPostFilter(this, true);
                        }
                    }

                    break;
                }
            }
        }

        private void HandleExteriorSelections()
        {
        }

        /// <summary>
        /// Constraint tips are always accepted. Anything else goes to the handler, and the result
        /// is false when the handler is missing or is not a ConstraintHandlerBase.
        /// </summary>
        public override bool IsValid(IEvaluation eval, bool preselection)
        {
            if (eval is ISketchConstraintTip)
            {
                return true;
            }

            return handler is ConstraintHandlerBase baseHandler && baseHandler.IsValid(eval, preselection);
        }

        public override string? OptionsPanelName => null;

        public bool ShouldRenderMidPoints => false;

        protected override void InitializeCommands(bool value)
        {
            base.InitializeCommands(value);
        }

        /// <summary>
        /// Forwards box-selected evaluations to Handler, which must already be assigned when the
        /// pickbox plugin fires.
        /// </summary>
        private void OnPickboxSelect(ICollection<IEvaluation> selection)
        {
            Handler.OnPicboxSelect(selection);
        }

        /// <summary>
        /// Pickbox plugin that passes the tool only the targets of the box-selected points and
        /// ignores the original selection.
        /// </summary>
        protected class ConstraintToolPickboxPlugin : PickboxPlugin
        {
            private readonly ConstraintTool tool;

            public ConstraintToolPickboxPlugin(ConstraintTool tool, PickBoxFilter pickBoxFilter,
                ShowPickboxDelegate showDelegate)
                : base(tool, pickBoxFilter, showDelegate, true)
            {
                this.tool = tool;
            }

            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                // ToList hands the handler a fixed collection rather than a lazy query over the
                // selection points.
                tool.OnPickboxSelect(pickboxSelection.Select(selection => selection.Target).ToList());
            }
        }

        /// <summary>
        /// Highlights the constraints and dimensions attached to the geometry that a constraint
        /// button refers to. SetCurvesAndPoints must run before Render, because both lists stay
        /// null until then.
        /// </summary>
        public class ConstraintHighlightManager : AbstractMouseInteractionHandler, ICustomRender
        {
            /// <summary>
            /// Evaluations that carry a curve proxy themselves.
            /// </summary>
            private IList<IEvaluation> curves = null!;
            /// <summary>
            /// Evaluations whose parent carries a curve proxy.
            /// </summary>
            private IList<IEvaluation> points = null!;

            public ConstraintHighlightManager(IInteractionWindow window)
                : base(window)
            {
            }

            /// <summary>
            /// Rebuilds both lists from scratch for each button, so earlier highlights do not carry
            /// over. The button's Tag must be an ISketchConstraintProxy. Each selection is
            /// classified by the original evaluation, but the stored value is its equivalent in the
            /// current occurrence when the part is one. Selections that neither have a curve proxy
            /// nor sit under one are dropped.
            /// </summary>
            public void SetCurvesAndPoints(ButtonItem button)
            {
                curves = new List<IEvaluation>();
                points = new List<IEvaluation>();

                var dimensionSelections = ((button.Tag as ISketchConstraintProxy)!).DimensionSelections.Select(p => p.Evaluation);

                // If this is an occurrence we need to show the highlights in both places
                var occ = CurrentPartHelper.GetCurrentPart(Window) as IOccurrence;

                foreach (var selection in dimensionSelections)
                {
                    IEvaluation localSelection = selection;

                    if (occ is not null)
                    {
                        localSelection = Occurrence.GetEquivalentOccurrence(occ.PathToMaster, selection);
                    }

                    if (selection is IHasCurveProxy)
                    {
                        curves.Add(localSelection);
                    }
                    else if (selection.Parent is IHasCurveProxy)
                    {
                        points.Add(localSelection);
                    }
                }
            }

            /// <summary>
            /// Always returns a new manager and never null.
            /// </summary>
            public static ConstraintHighlightManager TryCreate(IInteractionWindow window)
            {
                return new ConstraintHighlightManager(window);
            }

            /// <summary>
            /// Draws the highlights for the collected curves and points and returns true on every
            /// path, including when nothing is drawn.
            /// </summary>
            [SuppressMessage("ReSharper", "ForCanBeConvertedToForeach")] // Cannot be foreach
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                // Collects distance constraints, without duplicates, for the preview step that
                // follows the drawing loops.
                var sketchConstraintsToRender = new List<ISketchConstraintProxy>();
                IDatum? testDatum = null;
                // The datum is taken from the first curve whose grandparent is a datum. Points are
                // checked one level deeper because their parent is the curve-proxy owner.
                foreach (var c in curves)
                {
                    if (c.Parent.Parent is IDatum d)
                    {
                        testDatum = d;
                        break;
                    }
                }

                if (testDatum is null)
                {
                    foreach (var p in points)
                    {
                        if (p.Parent.Parent.Parent is IDatum d)
                        {
                            testDatum = d;
                            break;
                        }
                    }
                }

                // Without a datum there is nothing to look up constraints in, so nothing is drawn.
                if (testDatum is null)
                {
                    return true;
                }

                foreach (var c in curves)
                {
                    // Only curves that have a proxy in the chosen datum are processed; curves from
                    // other datums are skipped.
                    if (c is IHasCurveProxy curveProxy && curveProxy.CurveProxy(testDatum) is not null)
                    {
                        var sketchConstraints = DCMConstraintHelper.GetSketchConstraintsAndDimensions(testDatum, c);

                        // For an occurrence datum, entries that are not yet occurrences are
                        // replaced in place with their equivalents, so each constraint drawn
                        // belongs to the occurrence. The replacement assigns by index, so the list
                        // is traversed with a for loop.
                        if (testDatum is IDatumOcc occDatum)
                        {
                            for (var i = 0; i < sketchConstraints.Count; i++)
                            {
                                var id = sketchConstraints[i];
                                if (id is not IOccurrence)
                                {
                                    sketchConstraints[i] = occDatum.GetEquivalentOccurrence(id);
                                }
                            }
                        }

                        foreach (var s in sketchConstraints)
                        {
                            // A distance constraint is recorded only once, even when several
                            // curves or points reach it, while its display below is drawn on every
                            // visit.
                            if (s.ConstraintType == OblaLio.Sketch.ConstraintType.Distance
                                && !sketchConstraintsToRender.Contains(s))
                            {
                                sketchConstraintsToRender.Add(s);
                            }

                            // Builds the display pieces of one constraint. Arrows and text use the
                            // arrow colour, while dimension and extension lines use the dimension
                            // colour.
                            DCMConstraintDisplayHelper.CreateConstraintDisplay(
                                s,
                                out var selectedDimensionLines,
                                out var selectedExtensionLines,
                                out var selectedDimensionArrows,
                                out var selectedDimensionText,
                                out var dimensionColor,
                                out var dimensionArrowColor);
                            foreach (var t in selectedDimensionArrows)
                            {
                                // Arrows on point-shaped curves use the point rendering type; the
                                // other arrows use the default type.
                                if (t.Curve is IPointCurve)
                                {
                                    render.HighLightLine(
                                        t.GetPolyline(PolylineAccuracy.QualityLow),
                                        dimensionArrowColor, RenderingType.Point);
                                }
                                else
                                {
                                    render.HighLightLine(
                                        t.GetPolyline(PolylineAccuracy.QualityLow),
                                        dimensionArrowColor);
                                }
                            }

                            // Dimension text is drawn as an overlay.
                            foreach (var t in selectedDimensionText)
                            {
                                render.HighLightLine(
                                    t.GetPolyline(PolylineAccuracy.QualityLow),
                                    dimensionArrowColor, RenderingType.Overlay);
                            }

                            foreach (var t in selectedDimensionLines)
                            {
                                // As with the arrows, point-shaped dimension lines use the point
                                // rendering type.
                                if (t.Curve is IPointCurve)
                                {
                                    render.HighLightLine(
                                        t.GetPolyline(PolylineAccuracy.QualityLow), dimensionColor,
                                        RenderingType.Point);
                                }
                                else
                                {
                                    render.HighLightLine(
                                        t.GetPolyline(PolylineAccuracy.QualityLow), dimensionColor);
                                }
                            }

                            // Extension lines are drawn as an overlay, like the text.
                            foreach (var t in selectedExtensionLines)
                            {
                                render.HighLightLine(
                                    t.GetPolyline(PolylineAccuracy.QualityLow),
                                    dimensionColor, RenderingType.Overlay);
                            }
                        }
                    }
                }

                // Repeats the drawing for points, which qualify when their parent has a proxy in
                // the datum.
                foreach (var p in points)
                {
                    if (p.Parent is IHasCurveProxy pointProxy &&
                        pointProxy.CurveProxy(testDatum) is not null)
                    {
                        var sketchConstraints = DCMConstraintHelper.GetSketchConstraintsAndDimensions(testDatum, p);

                        if (testDatum is IDatumOcc occDatum)
                        {
                            for (var i = 0; i < sketchConstraints.Count; i++)
                            {
                                var id = sketchConstraints[i];
                                if (id is not IOccurrence)
                                {
                                    sketchConstraints[i] = occDatum.GetEquivalentOccurrence(id);
                                }
                            }
                        }

                        foreach (var s in sketchConstraints)
                        {
                            if (s.ConstraintType == OblaLio.Sketch.ConstraintType.Distance
                                && !sketchConstraintsToRender.Contains(s))
                            {
                                sketchConstraintsToRender.Add(s);
                            }

                            DCMConstraintDisplayHelper.CreateConstraintDisplay(
                                s,
                                out var selectedDimensionLines,
                                out var selectedExtensionLines,
                                out var selectedDimensionArrows,
                                out var selectedDimensionText,
                                out var dimensionColor,
                                out var dimensionArrowColor);
                            foreach (var t in selectedDimensionArrows)
                            {
                                if (t.Curve is IPointCurve)
                                {
                                    render.HighLightLine(
                                        t.GetPolyline(PolylineAccuracy.QualityLow),
                                        dimensionArrowColor, RenderingType.Point);
                                }
                                else
                                {
                                    render.HighLightLine(
                                        t.GetPolyline(PolylineAccuracy.QualityLow),
                                        dimensionArrowColor);
                                }
                            }

                            foreach (var t in selectedDimensionText)
                            {
                                render.HighLightLine(
                                    t.GetPolyline(PolylineAccuracy.QualityLow), dimensionArrowColor,
                                    RenderingType.Overlay);
                            }

                            foreach (var t in selectedDimensionLines)
                            {
                                if (t.Curve is IPointCurve)
                                {
                                    render.HighLightLine(
                                        t.GetPolyline(PolylineAccuracy.QualityLow), dimensionColor,
                                        RenderingType.Point);
                                }
                                else
                                {
                                    render.HighLightLine(
                                        t.GetPolyline(PolylineAccuracy.QualityLow), dimensionColor);
                                }
                            }

                            foreach (var t in selectedExtensionLines)
                            {
                                render.HighLightLine(
                                    t.GetPolyline(PolylineAccuracy.QualityLow),
                                    dimensionColor, RenderingType.Overlay);
                            }
                        }
                    }
                }

                // Existing preview dimensions are removed and redrawn only when this frame found
                // distance constraints; otherwise the earlier previews stay.
                if (sketchConstraintsToRender.Any())
                {
                    EqualDistanceConstraintHelper.RemoveDimensions();
                    foreach (var constraint in sketchConstraintsToRender)
                    {
                        // Each highlighted distance constraint needs at least four dimension
                        // selections. Selections 0 and 1 form the first preview dimension (passed
                        // true), and selections 2 and 3 form the second (passed false).
                        if (constraint.IsHighlighted)
                        {
                            EqualDistanceConstraintHelper.DrawPreviewDimension(
                                true,
                                constraint.DimensionSelections[0].Evaluation,
                                constraint.DimensionSelections[1].Evaluation);

                            EqualDistanceConstraintHelper.DrawPreviewDimension(
                                false,
                                constraint.DimensionSelections[2].Evaluation,
                                constraint.DimensionSelections[3].Evaluation);
                        }
                    }
                }

                return true;
            }
        }
    }
}
