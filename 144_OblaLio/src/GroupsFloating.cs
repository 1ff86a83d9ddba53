/*
 * A floating panel that hosts the main form's shared named-groups control, giving it a DPI-scaled
 * 200 x 300 size, 10 px padding and the panel background, and then placing itself with
 * SetLocation.
 */
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Class for showing named group panel as floating panel
    /// </summary>
    internal class GroupsFloating : Floating
    {
        private OblaLio.UserInterface.NamedGroupPanel panel;
        public GroupsFloating(MainForm mainForm)
            : base(mainForm, false)
        {
        }

        protected override void PopulateContents()
        {
            // Uses the MainForm.Instance control rather than the constructor argument. Adding it
            // to Controls takes it away from any earlier WinForms parent.
            panel = MainForm.Instance.NamedGroupsControl;
            panel.Size = new System.Drawing.Size(ApplicationHelper.Instance.ScaleDpiValue(200), ApplicationHelper.Instance.ScaleDpiValue(300));
            panel.Padding = new Padding(ApplicationHelper.Instance.ScaleDpiValue(10));
            panel.BackColor = MinimalColors.PanelBackground;
            Controls.Add(panel);
            this.SetLocation();
        }
    }
}
