// Stand-in for DevComponents.DotNetBar.ItemRemovedEventArgs (ribbon suite, no registry serves it): the item that held a
// removed item.
using System;

namespace DevComponents.DotNetBar
{
    public delegate void ItemRemovedEventHandler(object sender, ItemRemovedEventArgs e);

    public class ItemRemovedEventArgs : EventArgs
    {
        public BaseItem Parent { get; set; }
    }
}
