using System;
using System.Collections.Generic;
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
    /// Finds the gaps between the ends of sketch curves no wider than the maximum distance, one
    /// problem area a gap (its curves), and closes the selected ones by moving the curve ends
    /// together (<see cref="FixCurveGapsHelper"/>).
    /// </summary>
    [UsedImplicitly]
    [InteractionHandler(typeof(FixCurveGapsTool))]
    internal class FixCurveGapsHandler : BaseFixHandler
    {
        /// <summary>
        /// 0.1 mm, the default distance of the curve gaps script command.
        /// </summary>
        public readonly static double DefaultDistance = 0.0001;

        /// <summary>
        /// Static, so the last distance outlives this handler and is shown again the next time the
        /// tool opens.
        /// </summary>
        private static double distance = DefaultDistance;
        public double Distance
        {
            get { return distance; }
            set { distance = value; }
        }

        public FindMaxDistanceOptionsPanelGroup optionsGroup;

        public FixCurveGapsHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new FindMaxDistanceOptionsPanelGroup(optionsPanel, this);
                ((IValueOption<double>)optionsGroup.DistanceInput).SetValue(Distance);
                optionsGroup.DistanceInput.MinimumValue = 0.0;
                // Attached after the first value is set, so setting it does not start a search.
                optionsGroup.ValueChanged += new InputValueChangedEventHandler(optionsGroup_ValueChanged);
            }
            else
            {
                Distance = ((IValueOption<double>)optionsGroup.DistanceInput).Value;
                optionsGroup.ValueChanged -= new InputValueChangedEventHandler(optionsGroup_ValueChanged);
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        /// <summary>
        /// Any change of the distance reruns the search right away.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            Distance = ((IValueOption<double>)optionsGroup.DistanceInput).Value;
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
            foreach (ISketchCurveContainer sketch in sketches)
            {
                if (interruptor.Check())
                {
                    interrupted = true;
                    break;
                }

                Dictionary<ITrimmedCurve, ISketchCurve> curveMap = GetCurveMap(sketch);
                foreach (FixCurveGapsHelper.Gap gap in FixCurveGapsHelper.FindGaps(curveMap.Keys.ToList(), Distance, null, false, null))
                {
                    List<ISketchCurve> gapCurves = gap.EndPoints.Select(e => curveMap[e.TrimmedCurveOwner]).Distinct().ToList();
                    problemAreas.Add(new SketchCurveProblemArea(RootProblemArea, gapCurves, this));

                    if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                        return problemAreas;
                }
            }
            return problemAreas;
        }

        /// <summary>
        /// The visible curves of the sketch that are no points, by their trimmed curves.
        /// </summary>
        private Dictionary<ITrimmedCurve, ISketchCurve> GetCurveMap(ISketchCurveContainer sketch)
        {
            var curveMap = new Dictionary<ITrimmedCurve, ISketchCurve>();
            foreach (ISketchCurve sketchCurve in sketch.SketchCurves)
            {
                if (sketchCurve.IsDeleted || !AppearanceHelper.IsVisible(sketchCurve, Window.VisualOverrides))
                    continue;
                ITrimmedCurve curve = sketchCurve.TrimmedCurve;
                if (!curve.IsGeometry<IPointCurve>() && !curveMap.ContainsKey(curve))
                    curveMap.Add(curve, sketchCurve);
            }
            return curveMap;
        }

        /// <summary>
        /// The gaps among the selected curves, a sketch at a time, are found again with the
        /// distance and closed.
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            List<ISketchCurve> curves = selectionPoints.Select(p => p.Target).OfType<ISketchCurve>()
                .Where(c => !c.IsDeleted && c.Parent != null).Distinct().ToList();

            var table = new ModifiedCurveTable();
            foreach (IGrouping<ISketchCurveContainer, ISketchCurve> group in curves.GroupBy(c => c.Parent))
            {
                var curveMap = new Dictionary<ITrimmedCurve, ISketchCurve>();
                foreach (ISketchCurve sketchCurve in group)
                {
                    if (!curveMap.ContainsKey(sketchCurve.TrimmedCurve))
                        curveMap.Add(sketchCurve.TrimmedCurve, sketchCurve);
                }

                ICollection<FixCurveGapsHelper.Gap> unfixable;
                ICollection<FixCurveGapsHelper.Gap> gaps = FixCurveGapsHelper.FindGaps(curveMap.Keys.ToList(), Distance, null, false, null);
                foreach (KeyValuePair<ITrimmedCurve, ITrimmedCurve> pair in FixCurveGapsHelper.FixGaps(gaps, null, out unfixable))
                    table.Add(curveMap[pair.Key], pair.Value);
            }

            if (table.KeyCount == 0)
                return null;
            return new FixCurveGapsCommand(Window, table);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is ISketchCurve;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Sketches; }
        }

        /// <summary>
        /// The hints of the gaps tool, which this tool shares its distance label with.
        /// </summary>
        protected override string PostHint()
        {
            if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(Keys.Control))
                return HintResources.CaeGapsGeometryCtrlSelect;

            if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
                return HintResources.CaeGapsComplete;

            if (Mode == SelectMode.SelectGeometry)
                return HintResources.CaeGapsGeometrySelect;

            if (CurrentContext.Preselection != null)
                return HintResources.CaeGapsPreSelect;

            if (SelectedProblemAreas.Count > 0)
                return HintResources.CaeGapsComplete;

            if (ProblemAreas.Count > 0)
                return HintResources.CaeGapsSelect;

            return HintResources.CaeGapsNoProblems;
        }

        protected override string PreHint()
        {
            if (ProblemAreas.Count == 1)
                return HintResources.CAEGapsPreHintSingle;
            if (ProblemAreas.Count > 0)
                return string.Format(HintResources.CAEGapsPreHintPlural, ProblemAreas.Count);

            return string.Empty;
        }
    }
}
