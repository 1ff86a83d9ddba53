// Stand-in for DevComponents.DotNetBar.RibbonCustomizeEventArgs (ribbon suite, no registry serves it): an item about
// to be added to or removed from the quick access toolbar; a handler may cancel.
using System;

namespace DevComponents.DotNetBar
{
    public delegate void RibbonCustomizeEventHandler(object sender, RibbonCustomizeEventArgs e);

    public class RibbonCustomizeEventArgs : EventArgs
    {
        public RibbonCustomizeEventArgs(BaseItem item)
        {
            Item = item;
        }

        public BaseItem Item { get; }
    }
}
