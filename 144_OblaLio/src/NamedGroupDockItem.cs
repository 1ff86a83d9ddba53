/*
 * Hosts the named group panel for the current session in a dock item titled from resources, and
 * can swap it for the old-style panel. The constructor installs the new panel filled to the item,
 * with the ribbon font on its toolbar. RestoreOldNamedGroupSelection replaces it with an
 * OldNamedGroupPanel unless the legacy check or an already installed old panel stops it. Before
 * the swap, it calls both initializers of the new panel with false.
 */
using NamedGroupPanel = OblaLio.UserInterface.NamedGroupPanel;

namespace OblaLio
{
    class NamedGroupDockItem : PanelDockItem
    {
        // The dock item named "namedGroupDockItem", holding the named group panel set up as
        // RestoreOldNamedGroupSelection sets up the old one.
        public NamedGroupDockItem(MainForm mainForm)
            : base("namedGroupDockItem")
        {
            var groupPanel = new OblaLio.UserInterface.NamedGroupPanel(OblaLio.UserInterface.Session.Current);
            groupPanel.ToolBar.Font = mainForm.RibbonControl.Font;
            groupPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            Control = groupPanel;
        }

        protected override string TitleText
        {
            get { return Properties.Resources.DockingBarNamedGroupTitle; }
        }

        public void RestoreOldNamedGroupSelection(MainForm mainForm)
        {
            if (LegacyBehavior.IsCurrent(1.205))
                return;

            // Returning when the old panel is already installed makes repeated calls do nothing.
            if (Control is OldNamedGroupPanel)
                return;

            NamedGroupPanel namedGroupPanel = Control as NamedGroupPanel;
            if (namedGroupPanel != null)
            {
                namedGroupPanel.InitializeHandlers(false);
                namedGroupPanel.InitializeCommands(false);
            }

            var resultsPanel = new OldNamedGroupPanel(OblaLio.UserInterface.Session.Current);
            resultsPanel.ToolBar.Font = mainForm.RibbonControl.Font;
            // Unlike the constructor's panel, the old panel also auto-sizes with GrowAndShrink.
            resultsPanel.AutoSize = true;
            resultsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            resultsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            Control = resultsPanel;
        }
    }
}
