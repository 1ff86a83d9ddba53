using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a fit of sketch curves: the tolerance, the curve kinds asked for and the
    /// curves. The command joins the curves into chains, fits them and replaces them by the fit.
    /// </summary>
    public class FitCurvesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FitCurvesCommandInitializer(IInteractionWindow window, double tolerance, bool fitLines, bool fitArcs, bool fitSplines, bool tangentize,
            ICollection<ISketchCurve> curves, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Tolerance = tolerance;
            FitLines = fitLines;
            FitArcs = fitArcs;
            FitSplines = fitSplines;
            Tangentize = tangentize;
            Curves = curves ?? new List<ISketchCurve>();
        }

        public double Tolerance { get; private set; }

        public bool FitLines { get; private set; }

        public bool FitArcs { get; private set; }

        public bool FitSplines { get; private set; }

        public bool Tangentize { get; private set; }

        /// <summary>The sketch curves fitted.</summary>
        public ICollection<ISketchCurve> Curves { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
            var live = Curves.Where(c => c != null && !c.IsDeleted).ToList();
            var trimmedToSketch = new Dictionary<ITrimmedCurve, ISketchCurve>();
            foreach (ISketchCurve curve in live)
                trimmedToSketch[curve.TrimmedCurve] = curve;

            MultiValueDictionary<ITrimmedCurve, ITrimmedCurve> chainToSource;
            ICollection<IList<ITrimmedCurve>> chains = FitCurveHelper.GetChains(trimmedToSketch.Keys.ToArray(), out chainToSource);
            var chainCurveToSourceCurve = new MultiValueDictionary<ITrimmedCurve, ISketchCurve>();
            foreach (KeyValuePair<ITrimmedCurve, ICollection<ITrimmedCurve>> pair in chainToSource)
            {
                foreach (ITrimmedCurve source in pair.Value)
                    chainCurveToSourceCurve.Add(pair.Key, trimmedToSketch[source]);
            }

            var approximatedCurves = new Dictionary<IList<ITrimmedCurve>, ICollection<ITrimmedCurve>>();
            FitCurvesCommand.DoFit(Tolerance, FitLines, FitArcs, FitSplines, Tangentize, ref chains, approximatedCurves, null);
            return new FitCurvesCommand(activeWindow, activeWindow.GetActiveContext<IInteractionContext>(), approximatedCurves, chainCurveToSourceCurve,
                chains, Tolerance, FitLines, FitArcs, FitSplines, Tangentize, live);
        }
    }
}
