using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio
{
    /// <summary>
    /// Shows a super tooltip for the tab of a dock tab strip under the mouse: the tab's text as
    /// header and the tooltip of the dock item it shows as body. DockingManager keeps it in the
    /// strip's Tag; it lets go of the strip when the strip is disposed.
    /// </summary>
    internal class TabStripToolTipProvider
    {
        private readonly SuperTooltip superTooltip;
        private readonly TabStrip tabStrip;
        private TabItem hoveredTab;

        public TabStripToolTipProvider(SuperTooltip superTooltip, TabStrip tabStrip)
        {
            this.superTooltip = superTooltip;
            this.tabStrip = tabStrip;
            tabStrip.MouseMove += TabStrip_MouseMove;
            tabStrip.MouseLeave += TabStrip_MouseLeave;
            tabStrip.Disposed += TabStrip_Disposed;
        }

        /// <summary>
        /// The tooltip changes only when the mouse enters another tab; between tabs it is hidden.
        /// </summary>
        private void TabStrip_MouseMove(object sender, MouseEventArgs e)
        {
            TabItem tab = null;
            foreach (TabItem each in tabStrip.Tabs)
            {
                if (each.DisplayRectangle.Contains(e.Location))
                {
                    tab = each;
                    break;
                }
            }

            if (tab == hoveredTab)
                return;

            superTooltip.HideTooltip();
            hoveredTab = tab;
            if (tab == null)
                return;

            string body = tab.AttachedItem != null ? tab.AttachedItem.Tooltip : string.Empty;
            superTooltip.SetSuperTooltip(tab, new SuperTooltipInfo { HeaderText = tab.Text, BodyText = body });
            superTooltip.ShowTooltip(tab);
        }

        private void TabStrip_MouseLeave(object sender, EventArgs e)
        {
            if (hoveredTab == null)
                return;

            superTooltip.HideTooltip();
            hoveredTab = null;
        }

        private void TabStrip_Disposed(object sender, EventArgs e)
        {
            tabStrip.MouseMove -= TabStrip_MouseMove;
            tabStrip.MouseLeave -= TabStrip_MouseLeave;
            tabStrip.Disposed -= TabStrip_Disposed;
        }
    }
}
