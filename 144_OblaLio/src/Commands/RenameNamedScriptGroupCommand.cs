namespace OblaLio.Commands
{
    /// <summary>
    /// Renames a named script group. An empty name is refused; the unchanged name does nothing.
    /// </summary>
    public sealed class RenameNamedScriptGroupCommand : ICommand
    {
        private readonly INamedScriptGroup subject;
        private readonly string newName;

        public RenameNamedScriptGroupCommand(INamedScriptGroup subject, string newName)
        {
            Argument.IsNotNull("subject", subject);
            this.subject = subject;
            this.newName = newName;
        }

        public string Name
        {
            get { return "Rename Script Group"; }
        }

        public void Prepare()
        {
            if (string.IsNullOrEmpty(newName))
                throw CommandException.Create(Name, subject);
        }

        public void Apply()
        {
            if (subject.IsDeleted || newName == subject.Name)
                return;
            subject.Name = newName;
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
