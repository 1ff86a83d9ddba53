using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the fix of one gap between curves: the table of the sketch curves
    /// changed (each with the curves that close the gap) and, for the script, the curves as
    /// picked. The command applies the table to the sketch curves.
    /// </summary>
    public class FixCurveGapsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixCurveGapsCommandInitializer(IInteractionWindow window, ModifiedCurveTable curveTable, ICollection<SelectionPoint> points, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            CurveTable = curveTable;
            Points = points ?? new List<SelectionPoint>();
        }

        /// <summary>The sketch curves changed, each with the curves it becomes; null when nothing changes.</summary>
        public ModifiedCurveTable CurveTable { get; private set; }

        /// <summary>The curves of the gap, as picked.</summary>
        public ICollection<SelectionPoint> Points { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
            return new SketchCurveModificationCommand(activeWindow.RootContext, "Fix Curve Gap", SketchCommandType.Other, false, CurveTable ?? new ModifiedCurveTable());
        }
    }
}
