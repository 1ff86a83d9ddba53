// Stand-in for DevComponents.DotNetBar.CheckBoxChangeEventArgs (ribbon suite, no registry serves it): a check box
// item changed its state; the item is the sender.
using System;

namespace DevComponents.DotNetBar
{
    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

    public class CheckBoxChangeEventArgs : EventArgs
    {
    }
}
