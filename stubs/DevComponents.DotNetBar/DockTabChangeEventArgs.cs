// Stand-in for DevComponents.DotNetBar.DockTabChangeEventArgs (ribbon suite, no registry serves it): the dock tab a
// bar changes to.
using System;

namespace DevComponents.DotNetBar
{
    public delegate void DockTabChangeEventHandler(object sender, DockTabChangeEventArgs e);

    public class DockTabChangeEventArgs : EventArgs
    {
        public BaseItem NewTab { get; set; }
    }
}
