/*
 * Reads and sets the checked state of the CreateLayout UI command and refreshes it through
 * OnUpdate with all updaters before each read of Checked. If the command is not found, a read
 * gives null and a set does nothing.
 */
using OblaLio.UICommands;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    public static class SketchHelper
    {
        public static bool? LayoutCurves
        {
            get
            {
                var layoutCommand = UICommandHelper.GetValidatedUICommand("CreateLayout");
                if (layoutCommand == null)
                {
                    return null;
                }
                layoutCommand.OnUpdate(null, UICommandOnUpdateEventArgs.CreateFromAllUpdaters());
                return layoutCommand.Checked;
            }
            set
            {
                var layoutCommand = UICommandHelper.GetValidatedUICommand("CreateLayout");
                if (layoutCommand == null)
                {
                    return;
                }
                layoutCommand.OnUpdate(null, UICommandOnUpdateEventArgs.CreateFromAllUpdaters());
                // Null counts as false, so when Checked is true, setting null or false runs the
                // command and setting true does nothing.
                if (layoutCommand.Checked == (value ?? false))
                {
                    return;
                }

                layoutCommand.OnExecuteFromTheApi();
            }
        }
    }
}
