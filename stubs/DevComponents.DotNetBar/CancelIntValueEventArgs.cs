// Stand-in for DevComponents.DotNetBar.CancelIntValueEventArgs (ribbon suite, no registry serves it): a new integer
// value about to be set; a handler may cancel it.
using System;

namespace DevComponents.DotNetBar
{
    public delegate void CancelIntValueEventHandler(object sender, CancelIntValueEventArgs e);

    public class CancelIntValueEventArgs : EventArgs
    {
        public CancelIntValueEventArgs(int newValue)
        {
            NewValue = newValue;
        }

        public int NewValue { get; set; }

        public bool Cancel { get; set; }
    }
}
