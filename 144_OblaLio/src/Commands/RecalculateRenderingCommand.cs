using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Recalculates the shading: every cached render state is thrown away and every body's display
    /// rebuilt and redrawn, as a journaled session command.
    /// </summary>
    public sealed class RecalculateRenderingCommand : ICommand, IJournalCommand
    {
        public static bool Execute()
        {
            return Session.Current.ExecuteCommand(new RecalculateRenderingCommand());
        }

        public string Name { get { return "Recalculate Rendering"; } }

        public void Prepare() { }

        public void Apply()
        {
            GraphicsSceneContext.RecalculateRendering(true);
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
