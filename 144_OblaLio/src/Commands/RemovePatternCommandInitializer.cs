using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RemovePatternCommand. Target holds the patterns, or members of them
    /// that stand for their patterns; the command runs in the window of the given root context.
    /// </summary>
    public class RemovePatternCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        public RemovePatternCommandInitializer(IRootContext context, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.context = context;
        }

        public ICollection<IEvaluation> Target { get; set; }

        public override ICommand GetCommand()
        {
            ICollection<IPatternBase> patterns;
            if (!RemovePatternCommand.TryGetArguments(Target ?? new List<IEvaluation>(), out patterns))
                patterns = new List<IPatternBase>();
            IInteractionWindow window = InteractionWindow.AllWindows.FirstOrDefault(w => w.RootContext == context) ?? InteractionWindow.ActiveWindow;
            return new RemovePatternCommand(window, patterns);
        }
    }
}
