using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Replaces chains of sketch curves by the curves fitted to them (lines, arcs or splines within
    /// a distance tolerance, FitCurveHelper). For each chain the first sketch curve it came from
    /// takes the fitted curves and the others of the chain are deleted; a chain with no fit is left
    /// as it is.
    /// </summary>
    public class FitCurvesCommand : SketchCurveModificationCommand
    {
        public FitCurvesCommand(IInteractionWindow window, IInteractionContext context,
            IDictionary<IList<ITrimmedCurve>, ICollection<ITrimmedCurve>> approximatedCurves,
            MultiValueDictionary<ITrimmedCurve, ISketchCurve> chainCurveToSourceCurve,
            ICollection<IList<ITrimmedCurve>> chains, double tolerance, bool fitLines, bool fitArcs, bool fitSplines, bool tangentize,
            ICollection<ISketchCurve> curves)
            : base(window.RootContext, "Fit Curves", SketchCommandType.Other, false, CreateTable(approximatedCurves, chainCurveToSourceCurve, chains))
        {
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

        /// <summary>The sketch curves picked for the fit.</summary>
        public ICollection<ISketchCurve> Curves { get; private set; }

        /// <summary>
        /// Fits each chain with the curve kinds asked for, into approximatedCurves (keyed by the
        /// chain) and the joints where an arc was made tangent, with the direction leaving them,
        /// into tangentPoints. Arcs are taken over splines when both are asked for; tangentize
        /// only acts with arcs. True when there is nothing to fit (no chain or no curve kind), so
        /// the caller has nothing to show.
        /// </summary>
        public static bool DoFit(double tolerance, bool fitLines, bool fitArcs, bool fitSplines, bool tangentize,
            ref ICollection<IList<ITrimmedCurve>> chains,
            IDictionary<IList<ITrimmedCurve>, ICollection<ITrimmedCurve>> approximatedCurves,
            ICollection<Tuple<Point3D, Direction>> tangentPoints)
        {
            if (chains == null || chains.Count == 0 || !Accuracy.LengthIsPositive(tolerance))
                return true;
            FitCurveHelper.FitMethod method;
            if (fitArcs)
                method = tangentize ? FitCurveHelper.FitMethod.LinesAndArcsTangentize : fitLines ? FitCurveHelper.FitMethod.LinesAndArcs : FitCurveHelper.FitMethod.Arcs;
            else if (fitSplines)
                method = fitLines ? FitCurveHelper.FitMethod.LinesAndSplines : FitCurveHelper.FitMethod.Splines;
            else if (fitLines)
                method = FitCurveHelper.FitMethod.Lines;
            else
                return true;

            foreach (IList<ITrimmedCurve> chain in chains)
            {
                var joints = new List<Point3D>();
                IList<ITrimmedCurve> fitted = chain.FitChain(tolerance, method, joints);
                if (fitted == null || fitted.Count == 0)
                    continue;
                approximatedCurves[chain] = fitted;
                if (tangentPoints == null)
                    continue;
                foreach (Point3D joint in joints)
                {
                    ITrimmedCurve leaving = fitted.FirstOrDefault(c => c.StartPoint == joint);
                    if (leaving != null)
                        tangentPoints.Add(Tuple.Create(joint, TrimmedCurve.StartTangentOut(leaving)));
                }
            }
            return false;
        }

        private static ModifiedCurveTable CreateTable(IDictionary<IList<ITrimmedCurve>, ICollection<ITrimmedCurve>> approximatedCurves,
            MultiValueDictionary<ITrimmedCurve, ISketchCurve> chainCurveToSourceCurve, ICollection<IList<ITrimmedCurve>> chains)
        {
            var table = new ModifiedCurveTable();
            if (approximatedCurves == null || chainCurveToSourceCurve == null || chains == null)
                return table;
            foreach (IList<ITrimmedCurve> chain in chains)
            {
                ICollection<ITrimmedCurve> fitted;
                if (!approximatedCurves.TryGetValue(chain, out fitted) || fitted == null || fitted.Count == 0)
                    continue;
                var sources = new List<ISketchCurve>();
                foreach (ITrimmedCurve chainCurve in chain)
                {
                    ICollection<ISketchCurve> found;
                    if (chainCurveToSourceCurve.TryGetValues(chainCurve, out found))
                        sources.AddRange(found.Where(s => s != null && !sources.Contains(s)));
                }
                if (sources.Count == 0)
                    continue;
                table.AddRange(sources[0], fitted);
                // A null curve leaves no curve for the original, so it is deleted.
                foreach (ISketchCurve other in sources.Skip(1))
                    table.Add(other, (ITrimmedCurve)null);
            }
            return table;
        }
    }
}
