using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the fix of one group of duplicate curves
    /// (<see cref="FixDuplicateCurvesCommand"/>): the table of the sketch curves changed and the
    /// curves as picked.
    /// </summary>
    public class FixDuplicateCurvesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixDuplicateCurvesCommandInitializer(IInteractionWindow window, ModifiedCurveTable curveTable, ICollection<SelectionPoint> curves, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            CurveTable = curveTable;
            Curves = curves ?? new List<SelectionPoint>();
        }

        /// <summary>The sketch curves changed, each with the curves it becomes; null when nothing changes.</summary>
        public ModifiedCurveTable CurveTable { get; private set; }

        /// <summary>The duplicate curves, as picked.</summary>
        public ICollection<SelectionPoint> Curves { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixDuplicateCurvesCommand(window ?? InteractionWindow.ActiveWindow, CurveTable ?? new ModifiedCurveTable(), Curves);
        }
    }
}
