using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a DeleteNamedSelectionGroupCommand: the named selection groups deleted.
    /// </summary>
    public class DeleteNamedSelectionGroupCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public DeleteNamedSelectionGroupCommandInitializer(IInteractionWindow window, ICollection<INamedSelection> namedSelections, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            NamedSelections = namedSelections;
        }

        /// <summary>The named selection groups deleted.</summary>
        public ICollection<INamedSelection> NamedSelections { get; private set; }

        public override ICommand GetCommand()
        {
            return new DeleteNamedSelectionGroupCommand(this.window ?? InteractionWindow.ActiveWindow, NamedSelections);
        }
    }
}
