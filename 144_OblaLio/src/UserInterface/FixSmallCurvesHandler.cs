using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using JetBrains.Annotations;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Finds the sketch curves no longer than the maximum length, one problem area a curve, and
    /// removes the selected ones, closing the gap each leaves between the curves that met it
    /// (<see cref="FixSmallCurvesCommand"/>).
    /// </summary>
    [UsedImplicitly]
    [InteractionHandler(typeof(FixSmallCurvesTool))]
    internal class FixSmallCurvesHandler : BaseFixHandler
    {
        /// <summary>
        /// 0.1 mm, the default maximum curve length of the small curves script command.
        /// </summary>
        public readonly static double DefaultMaxCurveLength = 0.0001;

        /// <summary>
        /// Static, so the last length outlives this handler and is shown again the next time the
        /// tool opens.
        /// </summary>
        private static double maxLength = DefaultMaxCurveLength;
        public double MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }

        public FindSmallCurvesOptionsPanelGroup optionsGroup;

        public FixSmallCurvesHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new FindSmallCurvesOptionsPanelGroup(optionsPanel, this);
                ((IValueOption<double>)optionsGroup.DistanceInput).SetValue(MaxLength);
                optionsGroup.DistanceInput.MinimumValue = 0.0;
                // Attached after the first value is set, so setting it does not start a search.
                optionsGroup.ValueChanged += new InputValueChangedEventHandler(optionsGroup_ValueChanged);
            }
            else
            {
                MaxLength = ((IValueOption<double>)optionsGroup.DistanceInput).Value;
                optionsGroup.ValueChanged -= new InputValueChangedEventHandler(optionsGroup_ValueChanged);
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        /// <summary>
        /// Any change of the length reruns the search right away.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            MaxLength = ((IValueOption<double>)optionsGroup.DistanceInput).Value;
            UpdateProblemAreas(true);
        }

        /// <summary>
        /// Bodies hold no sketch curves: the search is over the sketches.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            return new List<IProblemArea>();
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<ISketchCurveContainer> sketches, ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            FindInterruptor interruptor = new FindInterruptor(this);

            List<IProblemArea> problemAreas = new List<IProblemArea>();
            foreach (Tuple<ICollection<ISketchCurve>, FixCurveGapsHelper.Gap> smallCurve in FindFixHelper.FindSmallCurves(sketches, Window, Window.GetActiveContext<IInteractionContext>(), MaxLength, interruptor))
            {
                problemAreas.Add(new SketchCurveProblemArea(RootProblemArea, smallCurve.Item1, this));

                if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                    return problemAreas;
            }

            if (interruptor.Interrupted)
                interrupted = true;
            return problemAreas;
        }

        /// <summary>
        /// The selected sketch curves of the first curve's sketch are removed. The gap a curve
        /// leaves is found again here, as the command initializer finds it; it is closed when one
        /// curve is fixed (each problem area holds one).
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            List<ISketchCurve> curves = selectionPoints.Select(p => p.Target).OfType<ISketchCurve>()
                .Where(c => !c.IsDeleted && c.Parent != null).Distinct().ToList();
            if (curves.Count == 0)
                return null;

            ISketchCurveContainer container = curves[0].Parent;
            curves = curves.Where(c => c.Parent == container).ToList();
            IList<ISketchCurve> sketchCurves = container.SketchCurves;

            FixCurveGapsHelper.Gap gap = null;
            if (curves.Count == 1)
            {
                gap = FixCurveGapsHelper.FixGapsAroundCurves(
                    sketchCurves.Select(c => c.TrimmedCurve).ToList(), new List<ITrimmedCurve> { curves[0].TrimmedCurve }).First().Item2;
            }
            return new FixSmallCurvesCommand(gap, Window, sketchCurves, container, MaxLength, curves);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is ISketchCurve;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Sketches; }
        }

        protected override string PostHint()
        {
            if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(Keys.Control))
                return HintResources.CaeSmallCurvesGeometryCtrlSelect;

            if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
                return HintResources.CaeSmallCurvesComplete;

            if (Mode == SelectMode.SelectGeometry)
                return HintResources.CaeSmallCurvesGeometrySelect;

            if (CurrentContext.Preselection != null)
                return HintResources.CaeSmallCurvesPreSelect;

            if (SelectedProblemAreas.Count > 0)
                return HintResources.CaeSmallCurvesComplete;

            if (ProblemAreas.Count > 0)
                return HintResources.CaeSmallCurvesSelect;

            return HintResources.CaeSmallCurvesNoProblems;
        }

        /// <summary>
        /// The small curves tool has no count hint.
        /// </summary>
        protected override string PreHint()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// The maximum length of a small curve, one row.
    /// </summary>
    internal sealed class FindSmallCurvesOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly INumericInputOption distanceInput;

        public FindSmallCurvesOptionsPanelGroup(IDynamicToolOptionsPanel optionsPanel, FixSmallCurvesHandler handler)
            : base(optionsPanel)
        {
            IOptionGroup itemContainer = CreateItemContainer();
            this.distanceInput = CreateTextInput(itemContainer.SubItems, OptionValueType.Length, () => Resources.FindFixMaximumLengthLabel, handler, 0);
            SubItems.Add(itemContainer);
        }

        protected override string HeaderText
        { get { return Resources.FindFixToolFindOptionsGroup; } }

        protected override Image HeaderImage
        { get { return ImageResources.FindOptionsHeader16; } }

        /// <summary>
        /// The maximum length (the tools' distance input, as the tool's panel names it).
        /// </summary>
        public INumericInputOption DistanceInput
        { get { return distanceInput; } }
    }
}
