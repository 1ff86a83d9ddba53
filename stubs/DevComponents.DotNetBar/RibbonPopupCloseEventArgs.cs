// Stand-in for DevComponents.DotNetBar.RibbonPopupCloseEventArgs (ribbon suite, no registry serves it): the popup of
// a collapsed ribbon's panel about to close; a handler may cancel.
using System;

namespace DevComponents.DotNetBar
{
    public delegate void RibbonPopupCloseEventHandler(object sender, RibbonPopupCloseEventArgs e);

    public class RibbonPopupCloseEventArgs : EventArgs
    {
    }
}
