using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the fix of many gaps between curves: one table of the sketch curves
    /// changed for all gaps, the curves of each gap as picked, the largest gap closed, and
    /// whether the gaps came from the selection. The command applies the table.
    /// </summary>
    public class FixAllCurveGapsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixAllCurveGapsCommandInitializer(IInteractionWindow window, ModifiedCurveTable curveTable, ICollection<ICollection<SelectionPoint>> points, double distance,
            bool fromSelection, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            CurveTable = curveTable;
            Points = points ?? new List<ICollection<SelectionPoint>>();
            Distance = distance;
            FromSelection = fromSelection;
        }

        /// <summary>The sketch curves changed, each with the curves it becomes; null when nothing changes.</summary>
        public ModifiedCurveTable CurveTable { get; private set; }

        /// <summary>The curves of each gap, as picked.</summary>
        public ICollection<ICollection<SelectionPoint>> Points { get; private set; }

        /// <summary>The largest gap closed.</summary>
        public double Distance { get; private set; }

        /// <summary>Whether the gaps come from the selection rather than from a search.</summary>
        public bool FromSelection { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
            return new SketchCurveModificationCommand(activeWindow.RootContext, "Fix Curve Gaps", SketchCommandType.Other, false, CurveTable ?? new ModifiedCurveTable());
        }
    }
}
