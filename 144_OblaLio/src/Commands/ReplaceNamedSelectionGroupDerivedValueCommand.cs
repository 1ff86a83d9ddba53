using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives a named selection group's tool proxy a new derived value (the value that drives the group, such as
    /// the element size or division count of a mesh sizing group).
    /// </summary>
    public class ReplaceNamedSelectionGroupDerivedValueCommand : WindowCommand, ICommand
    {
        private readonly INamedSelection namedSelection;
        private readonly IDerivedValue newDerivedValue;

        public ReplaceNamedSelectionGroupDerivedValueCommand(IInteractionWindow window, INamedSelection namedSelection, IDerivedValue newDerivedValue)
            : base(window)
        {
            Argument.IsNotNull("namedSelection", namedSelection);
            this.namedSelection = namedSelection;
            this.newDerivedValue = newDerivedValue;
        }

        public string Name
        {
            get { return "Replace Group Value"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IToolProxy proxy = namedSelection.IsDeleted ? null : namedSelection.ToolProxy;
            if (proxy == null || newDerivedValue == null)
                throw CommandException.Create(Name, namedSelection);
            proxy.ReplaceDerivedValue(newDerivedValue);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
