// Stand-in for DevComponents.DotNetBar.DockTabChangeEventArgs (ribbon suite, no registry serves it): the dock tab a
// bar changes to.
using System;

namespace DevComponents.DotNetBar
{
    public class DockTabChangeEventArgs : EventArgs
    {
        public BaseItem NewTab { get; set; }
    }
}
