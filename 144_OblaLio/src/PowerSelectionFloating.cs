/*
 * A floating panel that shows a new power selection panel for the current session, DPI-scaled to
 * 200 x 300 with 10 px padding and the panel background, and then places itself with SetLocation.
 */
using System.Drawing;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio;

namespace OblaLio
{
    /// <summary>
    /// Class for presenting power selection panel as floating panel
    /// </summary>
    internal class PowerSelectionFloating : Floating
    {
        private PowerSelectionPanel panel;
        public PowerSelectionFloating(MainForm mainForm)
            : base(mainForm, false)
        {

        }

        protected override void PopulateContents()
        {
            // Each call builds a new panel bound to whatever Session.Current is at that moment.
            panel = new PowerSelectionPanel(Session.Current);
            panel.Size = new System.Drawing.Size(ApplicationHelper.Instance.ScaleDpiValue(200), ApplicationHelper.Instance.ScaleDpiValue(300));
            panel.Padding = new Padding(ApplicationHelper.Instance.ScaleDpiValue(10));
            panel.BackColor = MinimalColors.PanelBackground;
            Controls.Add(panel);
            this.SetLocation();
        }
    }
}
