namespace OblaLio.Commands
{
    /// <summary>
    /// Renames a face group (a coaxial group...). An empty name is refused; the unchanged name does
    /// nothing.
    /// </summary>
    public sealed class RenameFaceGroupCommand : ICommand
    {
        private readonly IFaceGroup faceGroup;
        private readonly string newName;

        public RenameFaceGroupCommand(IFaceGroup faceGroup, string newName)
        {
            Argument.IsNotNull("faceGroup", faceGroup);
            this.faceGroup = faceGroup;
            this.newName = newName;
        }

        public string Name
        {
            get { return "Rename Face Group"; }
        }

        public void Prepare()
        {
            if (string.IsNullOrEmpty(newName))
                throw CommandException.Create(Name, faceGroup);
        }

        public void Apply()
        {
            if (faceGroup.IsDeleted || newName == faceGroup.Name)
                return;
            faceGroup.Name = newName;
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
