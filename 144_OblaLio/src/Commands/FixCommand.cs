using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Base of the fix commands that act in a window: a subclass gives its names, its progress text and
    /// its <see cref="Apply"/>; its name as a command is the singular name.
    /// </summary>
    public abstract class FixCommand : WindowCommand, IFixCommand
    {
        protected FixCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public abstract string NameSingular { get; }

        public abstract string NamePlural { get; }

        public abstract string ProgressMessage { get; }

        public virtual string Name
        {
            get { return NameSingular; }
        }

        public virtual void Prepare()
        {
        }

        public abstract void Apply();

        public virtual void Complete()
        {
        }

        public virtual void Finally(bool succeeded)
        {
        }
    }
}
