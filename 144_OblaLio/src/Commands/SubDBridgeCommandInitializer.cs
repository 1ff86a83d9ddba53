using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SubDBridgeCommand in the active window: the SubD faces (or edges)
    /// bridged, in pairs.
    /// </summary>
    public class SubDBridgeCommandInitializer : EvalTrackerCommandInitializer
    {
        public SubDBridgeCommandInitializer(ICollection<IEvaluation> selection, ICommandInfo info = null)
            : base(info != null, info)
        {
            Selection = selection ?? new List<IEvaluation>();
        }

        /// <summary>The items bridged, in pairs.</summary>
        public ICollection<IEvaluation> Selection { get; private set; }

        public override ICommand GetCommand()
        {
            return new SubDBridgeCommand(InteractionWindow.ActiveWindow, Selection);
        }
    }
}
