using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MakeIndependentCommand: the components made independent.
    /// </summary>
    public class MakeIndependentCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        public MakeIndependentCommandInitializer(IRootContext context, ICollection<IComponent> components, ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("context", context);
            this.context = context;
            Components = components ?? new List<IComponent>();
        }

        /// <summary>The components made independent.</summary>
        public ICollection<IComponent> Components { get; private set; }

        public override ICommand GetCommand()
        {
            return new MakeIndependentCommand(context, Components);
        }
    }
}
