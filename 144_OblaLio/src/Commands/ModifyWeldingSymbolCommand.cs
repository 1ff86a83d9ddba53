using System;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Changes a welding symbol as one undoable command, named after the mini-toolbar command that
    /// asked for it (or after this command when no name is given).
    /// </summary>
    public class ModifyWeldingSymbolCommand : ModifyCommand
    {
        public ModifyWeldingSymbolCommand(ModifyWeldingSymbolCommandTask task, string name, bool compressible = false)
            : base(task == null ? null : new ModifyCommandTask(task), name ?? nameof(ModifyWeldingSymbolCommand), compressible)
        {
        }

        /// <summary>
        /// Runs the change as a command named name; a compressible one merges with the previous
        /// welding symbol change of the same name. False when the session did not execute it.
        /// </summary>
        public static bool Execute(ModifyWeldingSymbolCommandTask task, string name, bool compressible = false)
        {
            return Session.Current.ExecuteCommand(new ModifyWeldingSymbolCommand(task, name, compressible));
        }
    }
}
