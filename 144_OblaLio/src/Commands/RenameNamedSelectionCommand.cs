namespace OblaLio.Commands
{
    /// <summary>
    /// Renames a named selection (group). An empty name is refused; the unchanged name does
    /// nothing.
    /// </summary>
    public sealed class RenameNamedSelectionCommand : ICommand
    {
        private readonly INamedSelection namedSelection;
        private readonly string newName;

        public RenameNamedSelectionCommand(INamedSelection namedSelection, string newName)
        {
            Argument.IsNotNull("namedSelection", namedSelection);
            this.namedSelection = namedSelection;
            this.newName = newName;
        }

        public string Name
        {
            get { return "Rename Named Selection"; }
        }

        public void Prepare()
        {
            if (string.IsNullOrEmpty(newName))
                throw CommandException.Create(Name, namedSelection);
        }

        public void Apply()
        {
            if (namedSelection.IsDeleted || newName == namedSelection.Name)
                return;
            namedSelection.Name = newName;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
