using System.Windows.Forms;
using OblaLio.UICommands;

namespace OblaLio
{
    // allows a tab to map a UICommand's Checked state to Visible state of the tab control
    public class ControlledTab
    {
        public TabControl TabControl { get; set; }
        public UICommand Command { get; set; }
        public bool Visible { get; set; }

        public ControlledTab(TabControl tabCtrl, UICommand command)
        {
            TabControl = tabCtrl;
            Command = command;
            // Visible is copied once here from Checked; later changes to the command are not
            // reflected by this class.
            Visible = command.Checked;
        }
    }
}
