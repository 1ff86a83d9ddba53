using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an ImportComponentGroupsCommand: the components whose groups are
    /// imported, and the name the script gave their argument.
    /// </summary>
    public class ImportComponentGroupsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext rootContext;

        public ImportComponentGroupsCommandInitializer(IRootContext rootContext, ICollection<IComponent> components, string argumentName, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.rootContext = rootContext;
            Components = components ?? new List<IComponent>();
            ArgumentName = argumentName;
        }

        /// <summary>The components whose groups are imported.</summary>
        public ICollection<IComponent> Components { get; private set; }

        /// <summary>The name of the script argument the components came from.</summary>
        public string ArgumentName { get; private set; }

        public override ICommand GetCommand()
        {
            IRootContext context = rootContext;
            if (context == null && InteractionWindow.ActiveWindow != null)
                context = InteractionWindow.ActiveWindow.RootContext;
            return new ImportComponentGroupsCommand(context, Components);
        }
    }
}
