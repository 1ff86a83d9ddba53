// Stand-in for DevComponents.DotNetBar.BarStateChangedEventArgs (ribbon suite, no registry serves it): a bar's state
// (docked, floating, auto-hidden, hidden) changed; the bar is the sender.
using System;

namespace DevComponents.DotNetBar
{
    public delegate void BarStateChangedEventHandler(object sender, BarStateChangedEventArgs e);

    public class BarStateChangedEventArgs : EventArgs
    {
    }
}
