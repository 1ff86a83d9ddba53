// Stand-in for DevComponents.DotNetBar.QatCustomizeDialogEventArgs (ribbon suite, no registry serves it): the quick
// access toolbar's customize dialog about to open; a handler may cancel it.
using System;

namespace DevComponents.DotNetBar
{
    public delegate void QatCustomizeDialogEventHandler(object sender, QatCustomizeDialogEventArgs e);

    public class QatCustomizeDialogEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
