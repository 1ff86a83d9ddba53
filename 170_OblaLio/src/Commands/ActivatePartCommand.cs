using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a part (the root part or a component's part) the current part of the window's design
    /// context, so that new objects go into it.
    /// </summary>
    public class ActivatePartCommand : ContextCommand, ICommand, ICommandReplayable
    {
        private readonly IPart part;
        public ActivatePartCommandInitializer Initializer;

        public ActivatePartCommand(IRootContext context, IPart part)
            : base(context)
        {
            this.part = part;
            Name = UICommandManager.Instance.GetUICommand("MakeActiveNode")?.Text ?? "Activate Component";
        }

        public string Name { get; }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IDesignContext designContext = Context.GetActiveContext<IDesignContext>();
            if (designContext == null || part == null)
                return;
            designContext.CurrentPart = designContext.ConvertToContext(part);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            return Initializer = new ActivatePartCommandInitializer(Context, part);
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return Initializer;
        }
    }
}
