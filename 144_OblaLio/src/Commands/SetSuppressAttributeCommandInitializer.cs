using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetSuppressAttributeCommand: the objects picked and whether they are
    /// suppressed for physics or made active.
    /// </summary>
    public class SetSuppressAttributeCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public SetSuppressAttributeCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, bool suppress, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelectionPoints = selectionPoints;
            Suppress = suppress;
        }

        /// <summary>The objects picked.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        /// <summary>True to suppress the objects for physics, false to make them active.</summary>
        public bool Suppress { get; private set; }

        public override ICommand GetCommand()
        {
            ICollection<IEvaluation> evals = (SelectionPoints ?? new List<SelectionPoint>()).Select(p => p.Target).Where(t => t != null).ToList();
            return new SetSuppressAttributeCommand(this.window ?? InteractionWindow.ActiveWindow, evals, Suppress);
        }
    }
}
