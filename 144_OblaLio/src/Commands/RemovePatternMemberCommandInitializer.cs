using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RemovePatternMemberCommand. Target holds the members, or what stands
    /// for them (faces, holes, forms); the command runs in the window of the given root context.
    /// </summary>
    public class RemovePatternMemberCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        public RemovePatternMemberCommandInitializer(IRootContext context, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.context = context;
        }

        public ICollection<IEvaluation> Target { get; set; }

        public override ICommand GetCommand()
        {
            ICollection<IPatternMember> members;
            if (!RemovePatternMemberCommand.TryGetArguments(Target ?? new List<IEvaluation>(), out members))
                members = new List<IPatternMember>();
            IInteractionWindow window = InteractionWindow.AllWindows.FirstOrDefault(w => w.RootContext == context) ?? InteractionWindow.ActiveWindow;
            return new RemovePatternMemberCommand(window, members);
        }
    }
}
