// Stand-in for DevComponents.DotNetBar.BarClosingEventArgs (ribbon suite, no registry serves it): a bar closing; a
// handler may cancel it.
using System;

namespace DevComponents.DotNetBar
{
    public delegate void BarClosingEventHandler(object sender, BarClosingEventArgs e);

    public class BarClosingEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
