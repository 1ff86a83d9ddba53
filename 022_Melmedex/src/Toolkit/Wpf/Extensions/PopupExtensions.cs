namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Interop;

    /// <summary>
    /// <see cref="Popup"/> extensions.
    /// </summary>
    public static class PopupExtensions
    {
        private static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOACTIVATE = 0x0010;

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);

        /// <summary>
        /// Takes the open popup's window out of the topmost band (a WPF popup opens topmost), so that it
        /// stays above its owner only and other programs' windows can cover it. Does nothing while closed.
        /// </summary>
        public static void ClearTopmost(this Popup popup)
        {
            if (popup?.Child == null || !(PresentationSource.FromVisual(popup.Child) is HwndSource source))
            {
                return;
            }

            SetWindowPos(source.Handle, HWND_NOTOPMOST, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE);
        }
    }
}
