using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RenameNamedSelectionCommand: the named selection, its name before and
    /// the new name.
    /// </summary>
    public class RenameNamedSelectionCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly INamedSelection namedSelection;

        public RenameNamedSelectionCommandInitializer(INamedSelection namedSelection, string newName, ICommandInfo info = null)
            : base(info != null, info)
        {
            Argument.IsNotNull("namedSelection", namedSelection);
            this.namedSelection = namedSelection;
            OldName = namedSelection.Name;
            NewName = newName;
        }

        /// <summary>The name the named selection had when the rename was recorded.</summary>
        public string OldName { get; private set; }

        /// <summary>The new name.</summary>
        public string NewName { get; private set; }

        public override ICommand GetCommand()
        {
            return new RenameNamedSelectionCommand(namedSelection, NewName);
        }
    }
}
