using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a HideOthersCommand in the active window: the objects kept visible,
    /// and what the window had under the cursor when it was recorded.
    /// </summary>
    public class HideOthersCommandInitializer : EvalTrackerCommandInitializer
    {
        public HideOthersCommandInitializer(IEvaluation[] evals, ICommandInfo info = null)
            : base(false, info)
        {
            Evals = evals ?? new IEvaluation[0];
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window != null)
                PreselectionEval = window.RootContext.Preselection;
        }

        /// <summary>The objects kept visible.</summary>
        public IEvaluation[] Evals { get; private set; }

        /// <summary>What the active window had under the cursor when the command was recorded.</summary>
        public IEvaluation PreselectionEval { get; private set; }

        public override ICommand GetCommand()
        {
            return new HideOthersCommand(InteractionWindow.ActiveWindow, new List<IEvaluation>(Evals));
        }
    }
}
