using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetAutoUpdateAttributeCommand: the objects picked and whether their
    /// automatic update is turned on.
    /// </summary>
    public class SetAutoUpdateAttributeCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public SetAutoUpdateAttributeCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, bool enableAutoUpdate, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelectionPoints = selectionPoints;
            EnableAutoUpdate = enableAutoUpdate;
        }

        /// <summary>The objects picked.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        /// <summary>Whether automatic update is turned on.</summary>
        public bool EnableAutoUpdate { get; private set; }

        public override ICommand GetCommand()
        {
            ICollection<IEvaluation> evals = (SelectionPoints ?? new List<SelectionPoint>()).Select(p => p.Target).Where(t => t != null).ToList();
            return new SetAutoUpdateAttributeCommand(this.window ?? InteractionWindow.ActiveWindow, evals, EnableAutoUpdate);
        }
    }
}
