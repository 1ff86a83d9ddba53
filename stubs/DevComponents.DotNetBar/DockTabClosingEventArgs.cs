// Stand-in for DevComponents.DotNetBar.DockTabClosingEventArgs (ribbon suite, no registry serves it): a dock tab
// closing: the handler may cancel it, and says whether the tab is removed from its bar.
using System;

namespace DevComponents.DotNetBar
{
    public delegate void DockTabClosingEventHandler(object sender, DockTabClosingEventArgs e);

    public class DockTabClosingEventArgs : EventArgs
    {
        public DockTabClosingEventArgs(DockContainerItem dockContainerItem, eEventSource source)
        {
            DockContainerItem = dockContainerItem;
        }

        public DockContainerItem DockContainerItem { get; }

        public bool Cancel { get; set; }

        public bool RemoveDockTab { get; set; }
    }
}
