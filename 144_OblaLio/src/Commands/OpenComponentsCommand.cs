using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Opens a design window on the part of a component, to edit that part on its own.
    /// </summary>
    public sealed class OpenComponentsCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly IPart part;

        public OpenComponentsCommand(IRootContext context, IPart part)
        {
            Argument.IsNotNull("context", context);
            Argument.IsNotNull("part", part);
            this.context = context;
            this.part = part;
        }

        /// <summary>The window opened, once the command has run.</summary>
        public IInteractionWindow OpenedWindow { get; private set; }

        public string Name
        {
            get { return "Open Component"; }
        }

        public void Prepare()
        {
            if (ApplicationManager.Application == null)
                throw CommandException.Create(Name, part);
        }

        public void Apply()
        {
            OpenedWindow = ApplicationManager.Application.CreateWindow(Occurrence.GetMaster(part), true);
            if (OpenedWindow == null)
                throw CommandException.Create(Name, part);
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
