/*
 * Fills a right-tab flyout with a structure view panel for the current session, built when the
 * base class requests contents.
 */
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class StructureFlyout : Flyout
    {
        #region Methods

        public StructureFlyout()
            : base(Style.RightTab)
        { }

        protected override void PopulateContents()
        {
            panel = new OblaLio.UserInterface.StructureViewPanel();
            panel.AutoSize = true;
            panel.Dock = DockStyle.Fill;
            panel.Initialize(OblaLio.UserInterface.Session.Current);
            // In minimal mode the panel's own padding is removed, leaving only the flyout's
            // padding of 20 at the top.
            if (MinimalHelper.Instance.IsMinimalSr)
                panel.Padding = new Padding(0);
            this.Padding = new Padding(DefaultLeftPadding, 20, 0, 0);
            this.Controls.Add(panel);
        }

        #endregion

        #region Variables

        OblaLio.UserInterface.StructureViewPanel panel;

        #endregion
    }
}
