using System;
using System.Collections.Generic;
using System.Linq;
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
    /// Finds the gaps between the ends of beam paths no wider than the maximum distance, one
    /// problem area a gap (the sketch curves of its beams), and connects the beams of the selected
    /// ones (<see cref="FixConnectBeamsCommand"/>).
    /// </summary>
    [UsedImplicitly]
    [InteractionHandler(typeof(FixConnectBeamsTool))]
    internal class FixConnectBeamsHandler : BaseFixHandler
    {
        /// <summary>
        /// 0.1 mm, the default distance of the beam connections script command.
        /// </summary>
        public readonly static double DefaultDistance = 1e-4;

        /// <summary>
        /// Static, so the last distance outlives this handler.
        /// </summary>
        private static double distance = DefaultDistance;
        public double Distance
        {
            get { return distance; }
            set { distance = value; }
        }

        public FindMaxDistanceOptionsPanelGroup optionsGroup;

        public FixConnectBeamsHandler(IInteractionWindow window)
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

        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            Distance = ((IValueOption<double>)optionsGroup.DistanceInput).Value;
            UpdateProblemAreas(true);
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            return new List<IProblemArea>();
        }

        /// <summary>
        /// Only sketches that resolve to themselves in the root context and whose master is not
        /// implicit are searched, as the beam connections script command searches them.
        /// </summary>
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
                if (NativeContextHelper.GetNativeEval(Window.RootContext, sketch) != sketch || Occurrence.GetMaster(sketch).IsImplicit)
                    continue;

                Dictionary<ITrimmedCurve, ISketchCurve> curveMap = GetBeamCurveMap(sketch.SketchCurves);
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
        /// The visible sketch curves that carry a beam and are no points, by their trimmed curves.
        /// </summary>
        private Dictionary<ITrimmedCurve, ISketchCurve> GetBeamCurveMap(IEnumerable<ISketchCurve> sketchCurves)
        {
            var curveMap = new Dictionary<ITrimmedCurve, ISketchCurve>();
            foreach (ISketchCurve sketchCurve in sketchCurves)
            {
                if (sketchCurve.IsDeleted || !AppearanceHelper.IsVisible(sketchCurve, Window.VisualOverrides))
                    continue;
                ITrimmedCurve curve = sketchCurve.TrimmedCurve;
                if (!curve.IsGeometry<IPointCurve>() && BeamReferenceHelper.GetBeamForSegment(sketchCurve) != null && !curveMap.ContainsKey(curve))
                    curveMap.Add(curve, sketchCurve);
            }
            return curveMap;
        }

        /// <summary>
        /// The gaps among the selected beam curves, a sketch at a time, are found again with the
        /// distance and closed so that the beams connect.
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            List<ISketchCurve> curves = selectionPoints.Select(p => p.Target).OfType<ISketchCurve>()
                .Where(c => !c.IsDeleted && c.Parent != null).Distinct().ToList();

            var table = new ModifiedCurveTable();
            foreach (IGrouping<ISketchCurveContainer, ISketchCurve> group in curves.GroupBy(c => c.Parent))
            {
                Dictionary<ITrimmedCurve, ISketchCurve> curveMap = GetBeamCurveMap(group);
                ICollection<FixCurveGapsHelper.Gap> unfixable;
                ICollection<FixCurveGapsHelper.Gap> gaps = FixCurveGapsHelper.FindGaps(curveMap.Keys.ToList(), Distance, null, false, null);
                foreach (KeyValuePair<ITrimmedCurve, ITrimmedCurve> pair in FixCurveGapsHelper.FixGapsForBeams(gaps, null, out unfixable))
                    table.Add(curveMap[pair.Key], pair.Value);
            }

            if (table.KeyCount == 0)
                return null;
            return new FixConnectBeamsCommand(Window, table);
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
