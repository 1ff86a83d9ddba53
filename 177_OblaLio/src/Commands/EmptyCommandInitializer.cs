using Unity;
namespace OblaLio.Commands
{
    public class EmptyCommandInitializer : CommandInitializer
    {
        /// <summary>
        /// Command is directly passed to this object.
        /// </summary>
        public EmptyCommandInitializer(ICommand command)
        {
            // Stored as given without a null check; null is accepted.
            Command = command;
        }
        public override ICommand GetCommand()
        {
            // Always returns null, even though a command was supplied; callers must not expect
            // GetCommand to hand out Command.
            return null;
        }
        public ICommand Command { get; }
    }
}
