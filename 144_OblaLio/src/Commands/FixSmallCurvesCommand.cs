using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes one small-curve problem area of a sketch: its curves no longer than the maximum
    /// curve length are deleted, and the gap their removal leaves between the curves that met
    /// them (when there is one) is closed by bringing those curves' ends to one point, in one
    /// sketch modification.
    /// </summary>
    public sealed class FixSmallCurvesCommand : FixCommand
    {
        private readonly FixCurveGapsHelper.Gap gap;
        private readonly ICollection<ISketchCurve> sketchCurves;
        private readonly double maxCurveLength;

        public FixSmallCurvesCommand(FixCurveGapsHelper.Gap gap, IInteractionWindow window, ICollection<ISketchCurve> sketchCurves,
            ISketchCurveContainer container, double maxCurveLength, ICollection<ISketchCurve> curves)
            : base(window)
        {
            this.gap = gap;
            this.sketchCurves = sketchCurves == null ? new List<ISketchCurve>() : sketchCurves.Where(c => c != null).ToList();
            this.maxCurveLength = maxCurveLength;
            Container = container;
            Curves = curves == null ? new List<ISketchCurve>() : curves.Where(c => c != null).ToList();
        }

        /// <summary>The sketch (or other curve container) the curves are in.</summary>
        public ISketchCurveContainer Container { get; private set; }

        /// <summary>The small curves of the problem area.</summary>
        public ICollection<ISketchCurve> Curves { get; private set; }

        public override string NameSingular
        {
            get { return "Fix Small Curve"; }
        }

        public override string NamePlural
        {
            get { return "Fix Small Curves"; }
        }

        public override string ProgressMessage
        {
            get { return "Removing small curves..."; }
        }

        public override void Apply()
        {
            var table = new ModifiedCurveTable();
            foreach (ISketchCurve curve in Curves)
            {
                if (!curve.IsDeleted && curve.TrimmedCurve.Length <= maxCurveLength)
                    table.Add(curve, null);
            }
            if (table.KeyCount == 0)
                return;

            if (gap != null)
            {
                ICollection<FixCurveGapsHelper.Gap> unfixable;
                IDictionary<ITrimmedCurve, ITrimmedCurve> moved = FixCurveGapsHelper.FixGaps(new[] { gap }, null, out unfixable);
                foreach (KeyValuePair<ITrimmedCurve, ITrimmedCurve> change in moved)
                {
                    ISketchCurve owner = sketchCurves.FirstOrDefault(c => !c.IsDeleted && !table.ContainsKey(c) && Equals(c.TrimmedCurve, change.Key));
                    if (owner != null)
                        table.Add(owner, change.Value);
                }
            }

            SketchCurveModificationCommand.DoModification(Window.RootContext, Window.RootContext, NameSingular, SketchCommandType.Other, table);
        }
    }
}
