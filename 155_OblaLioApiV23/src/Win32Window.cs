namespace OblaLio.Api.V23
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Serializable so that the handle value itself can cross a remoting boundary.
    /// </summary>
    [Serializable]
    internal class Win32Window : IWin32Window
    {
        /// <summary>
        /// A raw native handle; this class neither owns it nor releases it.
        /// </summary>
        private readonly IntPtr handle;

        public Win32Window(IntPtr handle)
        {
            this.handle = handle;
        }

        public IntPtr Handle
        {
            get { return this.handle; }
        }
    }
}
