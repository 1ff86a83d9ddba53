using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an UpdateFillPatternCommand. Target holds the fill patterns or members
    /// of them (masters); a member stands for its pattern. The command runs in the window of the
    /// given root context.
    /// </summary>
    public class UpdateFillPatternCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;
        private UpdateFillPatternCommand _command;

        public UpdateFillPatternCommandInitializer(IRootContext context, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.context = context;
        }

        public List<IEvaluation> Target { get; set; }

        public override ICommand GetCommand()
        {
            ICollection<IPatternBase> patterns = (Target ?? new List<IEvaluation>())
                .Select(eval => eval as IPatternBase ?? (eval as IPatternMemberBase)?.Pattern)
                .Where(pattern => pattern != null)
                .Distinct()
                .ToList();
            IInteractionWindow window = InteractionWindow.AllWindows.FirstOrDefault(w => w.RootContext == context) ?? InteractionWindow.ActiveWindow;
            _command = new UpdateFillPatternCommand(window, patterns);
            return _command;
        }
    }
}
