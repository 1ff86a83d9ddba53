using System;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// The window of a task dialog while it is shown, as its callback receives it.
    /// </summary>
    public class ActiveTaskDialog : IWin32Window
    {
        private readonly IntPtr handle;

        internal ActiveTaskDialog(IntPtr handle)
        {
            this.handle = handle;
        }

        public IntPtr Handle
        {
            get { return this.handle; }
        }
    }
}
