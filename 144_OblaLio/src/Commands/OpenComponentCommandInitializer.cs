using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an OpenComponentsCommand: the part opened in a window of its own.
    /// </summary>
    public class OpenComponentCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        public OpenComponentCommandInitializer(IRootContext context, IPart part, ICommandInfo info = null)
            : base(false, info)
        {
            Argument.IsNotNull("context", context);
            this.context = context;
            Part = part;
        }

        /// <summary>The part opened.</summary>
        public IPart Part { get; private set; }

        public override ICommand GetCommand()
        {
            return new OpenComponentsCommand(context, Part);
        }
    }
}
