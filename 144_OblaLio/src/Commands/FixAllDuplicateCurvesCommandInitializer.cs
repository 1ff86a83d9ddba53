using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the fix of many groups of duplicate curves as one command: the fix
    /// (one table for all groups), the curves of each group as picked, and whether the groups came
    /// from the selection.
    /// </summary>
    public class FixAllDuplicateCurvesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly FixDuplicateCurvesCommand command;

        public FixAllDuplicateCurvesCommandInitializer(IInteractionWindow window, FixDuplicateCurvesCommand command, ICollection<ICollection<SelectionPoint>> points,
            ICommandInfo info = null, bool fromSelection = false)
            : base(true, info)
        {
            this.window = window;
            this.command = command;
            Points = points ?? new List<ICollection<SelectionPoint>>();
            FromSelection = fromSelection;
        }

        /// <summary>The curves of each group, as picked.</summary>
        public ICollection<ICollection<SelectionPoint>> Points { get; private set; }

        /// <summary>Whether the groups come from the selection rather than from a search.</summary>
        public bool FromSelection { get; private set; }

        public override ICommand GetCommand()
        {
            return command ?? new FixDuplicateCurvesCommand(window ?? InteractionWindow.ActiveWindow, new ModifiedCurveTable(), null);
        }
    }
}
