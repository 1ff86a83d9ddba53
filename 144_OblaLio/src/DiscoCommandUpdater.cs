/*
 * Hides and disables the UI commands whose names are in the given collection while
 * ApplicationHelper.Instance.IsDisco is true, after the base updater has run its own update.
 */
using System.Collections.Generic;

using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    class DiscoCommandUpdater : OblaLio.UICommands.UICommandUpdater
    {
        /// <summary>
        /// Passing a null collection turns PostUpdate into a no-op, including the base update.
        /// </summary>
        private ICollection<string> commands;

        public DiscoCommandUpdater(ICollection<string> commands)
        {
            this.commands = commands;
        }

        public override bool IsActive
        {
            get
            {
                return ApplicationHelper.Instance.IsDisco;
            }
        }

        public override void PostUpdate(UICommand command)
        {
            while (true)
            {
                if (this.commands == null)
                    return;

                base.PostUpdate(command);
                if (this.IsActive)
                {
                    // A command that is already hidden and disabled is left as it is.
                    if (!command.Visible && !command.Enabled)
                        return;

                    if (this.commands.Contains(command.CommandName))
                    {
                        command.Enabled = false;
                        command.Visible = false;
                    }
                }

                break;
            }
        }
    }
}
