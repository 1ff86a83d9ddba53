using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Inserts a beam profile from a file: the file's design goes into the window's root part as
    /// a component, and the inserted part takes the given name (the file's own when none is
    /// given).
    /// </summary>
    public sealed class InsertBeamProfileCommand : WindowCommand, ICommand
    {
        private readonly string filename;
        private readonly string name;
        private readonly bool journal;

        public InsertBeamProfileCommand(IInteractionWindow window, string filename, string name, bool journal)
            : base(window)
        {
            Argument.IsNotNull("filename", filename);
            this.filename = filename;
            this.name = name;
            this.journal = journal;
        }

        /// <summary>The component inserted, once the command has run.</summary>
        public IComponent Component { get; private set; }

        public string Name
        {
            get { return Properties.Resources.InsertBeamProfileCommandName; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var insert = new InsertFromFileCommand(Window, filename, CurrentPartHelper.GetRootPart(Window), journal, false, false, false);
            bool succeeded = false;
            try
            {
                insert.Prepare();
                insert.Apply();
                insert.Complete();
                succeeded = true;
            }
            finally
            {
                insert.Finally(succeeded);
            }

            Component = insert.Component;
            if (Component == null)
                throw CommandException.Create(Name);
            if (!string.IsNullOrEmpty(name))
                CaptionHelper.SetName(Occurrence.GetMaster(Component.Source), name, false, true);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
