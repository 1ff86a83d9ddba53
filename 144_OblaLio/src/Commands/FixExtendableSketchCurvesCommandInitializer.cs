using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the extension of a sketch curve to meet another
    /// (<see cref="FixExtendableSketchCurvesCommand"/>): the two curves as picked, the table of the
    /// curves changed and, for the script, the options the fix was found and made with.
    /// </summary>
    public class FixExtendableSketchCurvesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixExtendableSketchCurvesCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, ModifiedCurveTable curveTable,
            double? maxDistance, bool allowPartialIntersection, bool isDoMerge, bool forward, bool sameBody, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelectionPoints = selectionPoints ?? new List<SelectionPoint>();
            CurveTable = curveTable;
            MaxDistance = maxDistance;
            AllowPartialIntersection = allowPartialIntersection;
            IsDoMerge = isDoMerge;
            Forward = forward;
            SameBody = sameBody;
        }

        /// <summary>The two sketch curves, as picked.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        /// <summary>The sketch curves changed, each with the curves it becomes.</summary>
        public ModifiedCurveTable CurveTable { get; private set; }

        /// <summary>The largest distance a curve is extended by, or null for the default.</summary>
        public double? MaxDistance { get; private set; }

        /// <summary>Whether an extension may meet the other curve only in part.</summary>
        public bool AllowPartialIntersection { get; private set; }

        /// <summary>Whether what is extended is merged with what it meets.</summary>
        public bool IsDoMerge { get; private set; }

        /// <summary>Whether the curve is kept (extended forward only) rather than trimmed.</summary>
        public bool Forward { get; private set; }

        /// <summary>Whether extensions to the same body count.</summary>
        public bool SameBody { get; private set; }

        public override ICommand GetCommand()
        {
            List<ISketchCurve> curves = SelectionPoint.Evaluations(SelectionPoints).OfType<ISketchCurve>().ToList();
            return new FixExtendableSketchCurvesCommand(window ?? InteractionWindow.ActiveWindow, curves, CurveTable ?? new ModifiedCurveTable());
        }
    }
}
