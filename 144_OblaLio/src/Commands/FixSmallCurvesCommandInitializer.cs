using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the fixing of specific small sketch curves in the active window: each
    /// curve is removed (when no longer than the maximum curve length) and the gap it leaves
    /// between the curves that met it is closed, one FixSmallCurvesCommand a curve, run as one.
    /// </summary>
    public class FixSmallCurvesCommandInitializer : EvalTrackerCommandInitializer
    {
        public FixSmallCurvesCommandInitializer(ICollection<ISketchCurve> curves, double maxCurveLength, ICommandInfo info = null)
            : base(true, info)
        {
            TypedEvals = curves ?? new List<ISketchCurve>();
            MaxCurveLength = maxCurveLength;
        }

        /// <summary>The small curves fixed, as given.</summary>
        public ICollection<ISketchCurve> TypedEvals { get; private set; }

        /// <summary>The length up to which a curve counts as small.</summary>
        public double MaxCurveLength { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            var commands = new List<IFixCommand>();
            foreach (ISketchCurve curve in TypedEvals.Where(c => c != null && !c.IsDeleted && c.Parent != null))
            {
                IList<ISketchCurve> sketchCurves = curve.Parent.SketchCurves;
                FixCurveGapsHelper.Gap gap = FixCurveGapsHelper.FixGapsAroundCurves(
                    sketchCurves.Select(c => c.TrimmedCurve).ToList(), new List<ITrimmedCurve> { curve.TrimmedCurve }).First().Item2;
                commands.Add(new FixSmallCurvesCommand(gap, window, sketchCurves, curve.Parent, MaxCurveLength, new List<ISketchCurve> { curve }));
            }
            return new FixArrayCommand(commands, false, true);
        }
    }
}
