using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Runs a command of the sketch (a context command) as a window command, so it can join the
    /// window commands of a pull in one command array. Every step, the name and the abort state
    /// are the wrapped command's.
    /// </summary>
    internal class GeometryCommandWrapper : WindowCommand, ICommand
    {
        private readonly ICommand command;

        public GeometryCommandWrapper(IInteractionWindow window, ICommand command)
            : base(window)
        {
            Argument.IsNotNull("command", command);
            this.command = command;
        }

        public string Name
        {
            get { return command.Name; }
        }

        public override bool IsAborted
        {
            get { return base.IsAborted || command.IsAborted; }
        }

        public void Prepare()
        {
            command.Prepare();
        }

        public void Apply()
        {
            command.Apply();
        }

        public void Complete()
        {
            command.Complete();
        }

        public void Finally(bool succeeded)
        {
            command.Finally(succeeded);
        }
    }
}
