using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateNamedSelectionGroupCommand: the primary and secondary
    /// evaluations stored, whether the group goes in the root part, and the named selection it
    /// replaces (null for a new group).
    /// </summary>
    public class CreateNamedSelectionGroupCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IInteractionContext context;
        private readonly bool forScript;
        private CreateNamedSelectionGroupCommand command;

        public CreateNamedSelectionGroupCommandInitializer(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> primarySelection,
            ICollection<IEvaluation> secondarySelection, bool useRootPart, INamedSelection toReplace = null, ICommandInfo info = null, bool forScript = false)
            : base(true, info)
        {
            this.window = window;
            this.context = context;
            this.forScript = forScript;
            PrimarySelection = primarySelection;
            SecondarySelection = secondarySelection;
            UseRootPart = useRootPart;
            ToReplace = toReplace;
        }

        /// <summary>The evaluations stored as the group's primary selection.</summary>
        public ICollection<IEvaluation> PrimarySelection { get; private set; }

        /// <summary>The evaluations stored as the group's secondary selection.</summary>
        public ICollection<IEvaluation> SecondarySelection { get; private set; }

        /// <summary>Whether the group goes in the root part (else the current part).</summary>
        public bool UseRootPart { get; private set; }

        /// <summary>The named selection that takes the selection; null for a new group.</summary>
        public INamedSelection ToReplace { get; private set; }

        /// <summary>The group made or replaced, once the command has run.</summary>
        public INamedSelection Result
        {
            get { return command == null ? null : command.Result; }
        }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
            command = new CreateNamedSelectionGroupCommand(activeWindow, context ?? activeWindow.RootContext, PrimarySelection ?? new List<IEvaluation>(),
                SecondarySelection ?? new List<IEvaluation>(), UseRootPart, ToReplace, forScript);
            return command;
        }
    }
}
