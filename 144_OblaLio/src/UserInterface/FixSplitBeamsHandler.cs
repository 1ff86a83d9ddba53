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
    /// Finds the places where a beam's path meets another beam's path without the beam being
    /// split there (<see cref="SplitBeamsHelper.FindBeamIntersections"/>), one problem area a
    /// meeting (the sketch curves of the two beams, the one to split first), and splits the target
    /// beams of the selected ones (<see cref="FixSplitBeamsCommand"/>).
    /// </summary>
    [UsedImplicitly]
    [InteractionHandler(typeof(FixSplitBeamsTool))]
    internal class FixSplitBeamsHandler : BaseFixHandler
    {
        /// <summary>
        /// The defaults of the beam splits script command: meetings closer than 0.1 percent of
        /// the target's length count as one, and ends are not left out.
        /// </summary>
        private static double ignoreSimilarPercent = 0.1;
        private static bool ignoreEndCases = false;

        public FixSplitBeamsHandler(IInteractionWindow window)
            : base(window)
        {
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            return new List<IProblemArea>();
        }

        /// <summary>
        /// The percentage is rounded to three decimals, as the script command rounds it; a meeting
        /// where the target's end meets the other beam needs no split and gives no area.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<ISketchCurveContainer> sketches, ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            FindInterruptor interruptor = new FindInterruptor(this);
            double tolPercentage = (int)(ignoreSimilarPercent * 1000 + .5) * 0.001;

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

                Dictionary<IBeam, ISketchCurve> beamCurves = GetBeamCurves(sketch.SketchCurves);
                foreach (BeamIntersection intersection in SplitBeamsHelper.FindBeamIntersections(beamCurves.Keys.ToArray(), tolPercentage, ignoreEndCases, null))
                {
                    if (intersection.InOutType == ParamInOutType.TargetEndsMeetSource)
                        continue;

                    var curves = new List<ISketchCurve> { beamCurves[intersection.TargetBeam], beamCurves[intersection.ToolBeam] };
                    problemAreas.Add(new SketchCurveProblemArea(RootProblemArea, curves, this));

                    if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                        return problemAreas;
                }
            }
            return problemAreas;
        }

        /// <summary>
        /// The beams of the visible sketch curves that are no points, each with its curve.
        /// </summary>
        private Dictionary<IBeam, ISketchCurve> GetBeamCurves(IEnumerable<ISketchCurve> sketchCurves)
        {
            var beams = new Dictionary<IBeam, ISketchCurve>();
            foreach (ISketchCurve sketchCurve in sketchCurves)
            {
                if (sketchCurve.IsDeleted || !AppearanceHelper.IsVisible(sketchCurve, Window.VisualOverrides) || sketchCurve.TrimmedCurve.IsGeometry<IPointCurve>())
                    continue;
                IBeam beam = BeamReferenceHelper.GetBeamForSegment(sketchCurve);
                if (beam != null && !beams.ContainsKey(beam))
                    beams.Add(beam, sketchCurve);
            }
            return beams;
        }

        /// <summary>
        /// The meetings of the selected beams are found again, the first beam of each problem area
        /// the one split, and the beams split at them.
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            List<IBeam> beams = selectionPoints.Select(p => p.Target).OfType<ISketchCurve>().Where(c => !c.IsDeleted)
                .Select(c => BeamReferenceHelper.GetBeamForSegment(c)).Where(b => b != null && !b.IsDeleted).Distinct().ToList();
            if (beams.Count < 2)
                return null;

            double tolPercentage = (int)(ignoreSimilarPercent * 1000 + .5) * 0.001;
            List<BeamIntersection> intersections = SplitBeamsHelper.FindBeamIntersections(beams.ToArray(), tolPercentage, ignoreEndCases, new List<IBeam> { beams[0] })
                .Where(i => i.InOutType != ParamInOutType.TargetEndsMeetSource).ToList();
            if (intersections.Count == 0)
                return null;

            IDictionary<IBeam, ISketchCurve> curves;
            IMultiValueDictionary<SelectionPoint, double> splitNoMerge, splitWithMerge, noSplitJustMerges;
            SplitBeamsHelper.CollectingBeamSplitInformaiton(intersections, null, out curves, out splitNoMerge, out splitWithMerge, out noSplitJustMerges);
            return FixSplitBeamsCommand.Create(Window, curves, splitNoMerge, splitWithMerge, noSplitJustMerges);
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
            return string.Empty;
        }

        protected override string PreHint()
        {
            return string.Empty;
        }
    }
}
