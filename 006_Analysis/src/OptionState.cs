/*
 * Keeps one on/off setting for a tool and mirrors it onto a named command's check mark. Executing
 * toggles the value and redraws the tool, and Updating pushes it back to the command. Both
 * handlers act only while the tool's window is active. Enable attaches or detaches them.
 */
using OblaLio.Api.V18;
using System;

namespace Analysis
{
    class OptionState
    {
        private readonly SharedTopologyTool tool;
        private readonly string commandName;
        private bool isChecked;

        public OptionState(SharedTopologyTool tool, string commandName, bool isChecked)
        {
            this.tool = tool;
            this.commandName = commandName;
            this.isChecked = isChecked;
            if (tool.Window == Window.ActiveWindow)
            {
                Command.IsChecked = isChecked;
            }
        }

        public static implicit operator bool(OptionState state)
        {
            return state.isChecked;
        }

        /// <summary>
        /// The command is looked up by name on each access rather than stored.
        /// </summary>
        private Command Command { get { return Command.GetCommand(commandName); } }

        public void Enable(bool enable)
        {
            Command command = Command;
            if (enable)
            {
                command.Executing += Executing;
                command.Updating += Updating;
            }
            else
            {
                command.Executing -= Executing;
                command.Updating -= Updating;
            }
        }

        private void Executing(object sender, CommandExecutingEventArgs e)
        {
            if (tool.Window != Window.ActiveWindow)
            {
                return;
            }
            Command command = (Command)sender;
            // The new value is the negation of the command's current check mark, so an unchecked
            // command sets isChecked to true.
            isChecked = !command.IsChecked;
            tool.UpdateGraphics();
        }

        private void Updating(object sender, EventArgs e)
        {
            if (tool.Window != Window.ActiveWindow)
            {
                return;
            }
            ((Command)sender).IsChecked = isChecked;
        }
    }
}
