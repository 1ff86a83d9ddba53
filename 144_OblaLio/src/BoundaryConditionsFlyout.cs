/*
 * Shows a right-tab flyout that, when its contents are populated, fills itself with a
 * boundary-conditions panel for the current session and padding of 20 pixels at the top.
 */
using System.Windows.Forms;

namespace OblaLio
{
    class BoundaryConditionsFlyout: Flyout
    {
        private BoundaryConditionsPanel panel;

        public BoundaryConditionsFlyout(MainForm mainForm): base(Style.RightTab)
        {
        }

        protected override void PopulateContents()
        {
            this.panel = new BoundaryConditionsPanel(OblaLio.UserInterface.Session.Current);
            panel.Dock = DockStyle.Fill;
            this.Padding = new Padding(DefaultLeftPadding, 20, 0, 0);
            this.Controls.Add(panel);
        }
    }
}
