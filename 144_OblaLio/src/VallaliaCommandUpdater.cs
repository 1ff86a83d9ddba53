using OblaLio.UICommands;


namespace OblaLio
{
    /// <summary>
    /// An <see cref="UICommandSetUpdater"/> that hides and disables commands for VALLALIA mode.
    /// </summary>
    internal class VallaliaCommandUpdater : UICommandSetUpdater
    {
        public override bool IsActive => License.Instance.IsVallalia;


        public override void PostUpdate(UICommand command)
        {
            base.PostUpdate(command);

            // Checked again here because PostUpdate can run while the mode is off; listed commands
            // are both disabled and hidden.
            if (License.Instance.IsVallalia && ContainsCommand(command.CommandName))
            {
                command.Enabled = false;
                command.Visible = false;
            }
        }
    }
}
