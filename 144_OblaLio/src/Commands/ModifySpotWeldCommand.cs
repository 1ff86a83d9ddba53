using System;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Changes spot weld (and beam) parameters from their dimensions as one undoable command; the
    /// change gets the command itself.
    /// </summary>
    public class ModifySpotWeldCommand : ModifyCommand
    {
        private readonly Action<ModifySpotWeldCommand> task;

        public ModifySpotWeldCommand(Action<ModifySpotWeldCommand> task, string name)
            : base(null, name)
        {
            this.task = task;
        }

        /// <summary>
        /// Runs the change as a command named name; false when the session did not execute it.
        /// </summary>
        public static bool Execute(IInteractionWindow window, Action<ModifySpotWeldCommand> task, string name)
        {
            return Session.Current.ExecuteCommand(new ModifySpotWeldCommand(task, name));
        }

        public override void Apply()
        {
            if (task != null)
                task(this);
        }
    }
}
