/*
 * Hosts a named-group panel for the current session in a right-tab flyout, built when the base
 * class asks for its contents, with the toolbar font copied from the main form's ribbon.
 */
using OblaLio.UserInterface;
using System.Windows.Forms;

namespace OblaLio
{
    internal class GroupFlyout : Flyout
    {
        #region Methods

        public GroupFlyout(MainForm mainForm)
            : base(Style.RightTab)
        {
            this.mainForm = mainForm;
        }

        protected override void PopulateContents()
        {
            panel = new OblaLio.UserInterface.NamedGroupPanel(OblaLio.UserInterface.Session.Current);
            panel.ToolBar.Font = mainForm.RibbonControl.Font;
            panel.Dock = DockStyle.Fill;
            this.Padding = new Padding(DefaultLeftPadding, 20, 0, 0);
            this.Controls.Add(panel);
        }

        #endregion

        #region Variables

        MainForm mainForm;
        NamedGroupPanel panel;

        #endregion
    }
}
