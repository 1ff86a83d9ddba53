using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using WF = System.Windows.Forms;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// Win32 window helpers for the overlays and popups that follow the program's main window.
    /// </summary>
    public static class WindowAPIHelper
    {
        /// <summary>
        /// The SetWindowPos flags (winuser.h values).
        /// </summary>
        [Flags]
        public enum SetWindowPosFlags : uint
        {
            SWP_NOSIZE = 0x0001,
            SWP_NOMOVE = 0x0002,
            SWP_NOZORDER = 0x0004,
            SWP_NOREDRAW = 0x0008,
            SWP_NOACTIVATE = 0x0010,
            SWP_SHOWWINDOW = 0x0040,
            SWP_HIDEWINDOW = 0x0080,
            SWP_NOSENDCHANGING = 0x0400,
        }

        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_TOOLWINDOW = 0x00000080;
        private const int WS_EX_APPWINDOW = 0x00040000;
        private const uint GA_ROOT = 2;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        private static extern IntPtr GetAncestor(IntPtr hWnd, uint gaFlags);

        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        /// <summary>
        /// Wraps a native window so that its moves, activation and destruction are raised as events.
        /// </summary>
        public static IWindowWrapper Wrap(IntPtr handle)
        {
            return handle == IntPtr.Zero ? null : new WindowWrapper(handle);
        }

        /// <summary>
        /// The program's main window: that of the current process.
        /// </summary>
        public static IntPtr FindMainApplicationWindow()
        {
            return Process.GetCurrentProcess().MainWindowHandle;
        }

        /// <summary>
        /// The top-level window that holds the control, or the program's main window when the control has no handle yet.
        /// </summary>
        public static IntPtr FindMainApplicationWindow(WF.Control control)
        {
            if (control == null || !control.IsHandleCreated)
            {
                return FindMainApplicationWindow();
            }

            var root = GetAncestor(control.Handle, GA_ROOT);
            return root == IntPtr.Zero ? control.Handle : root;
        }

        /// <summary>
        /// Keeps the window out of the Alt+Tab list by making it a tool window.
        /// </summary>
        public static void HideInAltTabMenu(Window window)
        {
            var handle = new WindowInteropHelper(window).Handle;
            if (handle == IntPtr.Zero)
            {
                return;
            }

            var style = GetWindowLong(handle, GWL_EXSTYLE);
            SetWindowLong(handle, GWL_EXSTYLE, (style | WS_EX_TOOLWINDOW) & ~WS_EX_APPWINDOW);
        }

        /// <summary>
        /// The scale from device-independent units to pixels on the visual's monitor (1 where it is not shown).
        /// </summary>
        public static Vector GetDPIScale(Visual visual)
        {
            var target = PresentationSource.FromVisual(visual)?.CompositionTarget;
            if (target == null)
            {
                return new Vector(1, 1);
            }

            var matrix = target.TransformToDevice;
            return new Vector(matrix.M11, matrix.M22);
        }

        /// <summary>
        /// Listens to a native window's messages.
        /// </summary>
        private class WindowWrapper : WF.NativeWindow, IWindowWrapper
        {
            private const int WM_DESTROY = 0x0002;
            private const int WM_MOVE = 0x0003;
            private const int WM_ACTIVATE = 0x0006;
            private const int WM_WINDOWPOSCHANGED = 0x0047;

            public WindowWrapper(IntPtr handle)
            {
                AssignHandle(handle);
            }

            public event EventHandler Destroyed;
            public event EventHandler Moved;
            public event EventHandler Activated;

            public bool IsVisible => Handle != IntPtr.Zero && IsWindowVisible(Handle);

            public bool IsDisposed { get; private set; }

            protected override void WndProc(ref WF.Message m)
            {
                base.WndProc(ref m);

                switch (m.Msg)
                {
                    case WM_MOVE:
                    case WM_WINDOWPOSCHANGED:
                        Moved?.Invoke(this, EventArgs.Empty);
                        break;
                    case WM_ACTIVATE:
                        Activated?.Invoke(this, EventArgs.Empty);
                        break;
                    case WM_DESTROY:
                        Destroyed?.Invoke(this, EventArgs.Empty);
                        break;
                }
            }

            public void Dispose()
            {
                if (IsDisposed)
                {
                    return;
                }

                ReleaseHandle();
                IsDisposed = true;
            }
        }
    }
}
