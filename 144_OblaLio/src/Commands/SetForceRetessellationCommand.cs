using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Asks for every body's tessellation to be rebuilt (after a change of tessellation quality),
    /// as a journaled session command.
    /// </summary>
    public sealed class SetForceRetessellationCommand : ICommand, IJournalCommand
    {
        public static bool Execute()
        {
            return Session.Current.ExecuteCommand(new SetForceRetessellationCommand());
        }

        /// <summary>
        /// Listeners of executed commands (the connector's helper) recognise the command by this
        /// name.
        /// </summary>
        public string Name { get { return "SetForceRetessellation"; } }

        public void Prepare() { }

        /// <summary>
        /// Raises the flag, as the journal step of this command does on replay.
        /// </summary>
        public void Apply()
        {
            GraphicsSceneContext.ForceRetessellation = true;
        }

        public void Complete() { }

        public void Finally(bool succeeded) { }

        public bool IsAborted { get { return false; } }

        /// <summary>
        /// The journal step takes no arguments.
        /// </summary>
        public string Signature { get { return string.Empty; } }

        public bool IsJournaledBeforeExecuted { get { return true; } }
    }
}
