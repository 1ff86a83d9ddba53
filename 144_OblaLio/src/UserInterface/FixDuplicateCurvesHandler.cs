using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using JetBrains.Annotations;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Finds the stretches that two or more sketch curves of one sketch share, one problem area a
    /// stretch (its curves), and fixes the selected ones: the first curve keeps the stretch, the
    /// others lose it (<see cref="FixDuplicateCurvesHelper.FixDuplicates"/>).
    /// </summary>
    [UsedImplicitly]
    [InteractionHandler(typeof(FixDuplicateCurvesTool))]
    internal class FixDuplicateCurvesHandler : BaseFixHandler
    {
        public FixDuplicateCurvesHandler(IInteractionWindow window)
            : base(window)
        {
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

            List<IProblemArea> problemAreas = new List<IProblemArea>();
            foreach (ISketchCurveContainer sketch in sketches)
            {
                foreach (Tuple<ISketchCurve[], Interval[]> duplicate in FindDuplicates(sketch.SketchCurves))
                {
                    problemAreas.Add(new SketchCurveProblemArea(RootProblemArea, duplicate.Item1, this));

                    if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                        return problemAreas;
                }

                if (CheckInterrupt())
                {
                    interrupted = true;
                    return problemAreas;
                }
            }

            return problemAreas;
        }

        /// <summary>
        /// The stretches the curves share, as the edges of their curve edge graph that more than
        /// one curve covers: the curves of each, with the interval of each curve's own parameter.
        /// Point curves and stretches below the smallest size shown are left out.
        /// </summary>
        private static IEnumerable<Tuple<ISketchCurve[], Interval[]>> FindDuplicates(IEnumerable<ISketchCurve> sketchCurves)
        {
            var trimmedCurveToSketchCurve = new Dictionary<ITrimmedCurve, ISketchCurve>();
            foreach (ISketchCurve sketchCurve in sketchCurves)
            {
                if (sketchCurve == null || sketchCurve.IsDeleted)
                    continue;
                ITrimmedCurve trimmed = sketchCurve.TrimmedCurve;
                if (trimmed == null || trimmed.IsGeometry<IPointCurve>() || trimmedCurveToSketchCurve.ContainsKey(trimmed))
                    continue;
                trimmedCurveToSketchCurve.Add(trimmed, sketchCurve);
            }
            if (trimmedCurveToSketchCurve.Count < 2)
                yield break;

            ITrimmedCurve[] curveArray = trimmedCurveToSketchCurve.Keys.ToArray();
            Box collisionMap;
            CurveIntersectionTable table = CurveIntersectionTable.Create(curveArray, out collisionMap, null);
            foreach (CurveEdgeTable graph in CurveEdgeTable.Create(curveArray, table, null))
            {
                foreach (CurveEdgeTable.Edge edge in graph.Edges)
                {
                    ICollection<ITrimmedCurve> sources = edge.SourceTrimmedCurves;
                    if (sources.Count <= 1)
                        continue;
                    ICollection<Interval> intervals = edge.SourceIntervals;
                    if (TrimmedCurve.IsBelowMinimumUISize(TrimmedCurve.Create(sources.First().Curve, intervals.First())))
                        continue;
                    yield return Tuple.Create(sources.Select(c => trimmedCurveToSketchCurve[c]).ToArray(), intervals.ToArray());
                }
            }
        }

        /// <summary>
        /// The shared stretches among the selected sketch curves, sketch by sketch, fixed as one
        /// table.
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            List<ISketchCurve> curves = selectionPoints.Select(p => p.Target).OfType<ISketchCurve>()
                .Where(c => !c.IsDeleted && c.Parent != null).Distinct().ToList();

            var curveGroups = new List<ICollection<ISketchCurve>>();
            var intervalGroups = new List<ICollection<Interval>>();
            foreach (IGrouping<ISketchCurveContainer, ISketchCurve> sketchCurves in curves.GroupBy(c => c.Parent))
            {
                foreach (Tuple<ISketchCurve[], Interval[]> duplicate in FindDuplicates(sketchCurves))
                {
                    curveGroups.Add(duplicate.Item1);
                    intervalGroups.Add(duplicate.Item2);
                }
            }

            ModifiedCurveTable modificationTable = FixDuplicateCurvesHelper.FixDuplicates(curveGroups, intervalGroups);
            return new FixDuplicateCurvesCommand(Window, modificationTable, selectionPoints.Where(p => p.Target is ISketchCurve).ToList());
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
                return HintResources.CaeDuplicateCurvesGeometryCtrlSelect;

            if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
                return HintResources.CaeDuplicateCurvesComplete;

            if (Mode == SelectMode.SelectGeometry)
                return HintResources.CaeDuplicateCurvesGeometrySelect;

            if (CurrentContext.Preselection != null)
                return HintResources.CaeDuplicateCurvesPreSelect;

            if (SelectedProblemAreas.Count > 0)
                return HintResources.CaeDuplicateCurvesComplete;

            if (ProblemAreas.Count > 0)
                return HintResources.CaeDuplicateCurvesSelect;

            return HintResources.CaeDuplicateCurvesNoProblems;
        }

        /// <summary>
        /// The duplicate curves tool has no count hint.
        /// </summary>
        protected override string PreHint()
        {
            return string.Empty;
        }
    }
}
