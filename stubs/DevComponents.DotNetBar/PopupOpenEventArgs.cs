// Stand-in for DevComponents.DotNetBar.PopupOpenEventArgs (ribbon suite, no registry serves it): a popup about to
// open; a handler may cancel it.
using System;

namespace DevComponents.DotNetBar
{
    public class PopupOpenEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
