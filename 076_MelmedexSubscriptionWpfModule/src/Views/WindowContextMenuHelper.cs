/*
 * Shows the window's standard system menu at the mouse cursor, with Maximize, Size and Move greyed
 * out and Restore enabled only when the window is not in its normal state. It then carries out the
 * chosen item by posting it back to the window as a WM_SYSCOMMAND message.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;

namespace Melmedex.Subscription.Wpf.Module.Views
{
    public sealed class WindowContextMenuHelper
    {
        private const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// Never assigned, so it stays 0 and the popup flags equal TPM_RETURNCMD alone.
        /// </summary>
        private uint TPM_LEFTALIGN;
        /// <summary>
        /// Makes TrackPopupMenuEx return the chosen item's identifier instead of sending it to the
        /// window itself.
        /// </summary>
        private uint TPM_RETURNCMD = 0x0100;

        private const uint MF_ENABLED = 0x0000;
        private const uint MF_GRAYED = 0x0001;

        private const uint SC_RESTORE = 0xF120;
        private const uint SC_SIZE = 0xF000;
        private const uint SC_MOVE = 0xF010;
        private const uint SC_MINIMIZE = 0xF020;
        private const uint SC_MAXIMIZE = 0xF030;

        [DllImport("user32.dll", EntryPoint = "GetSystemMenu", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern nint GetSystemMenu(nint hWnd, bool bRevert);

        [DllImport("user32.dll", EntryPoint = "TrackPopupMenuEx")]
        private static extern int TrackPopupMenuEx(nint hmenu, uint fuFlags, int x, int y, nint hwnd, nint lptpm);

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        public static extern nint PostMessage(nint hWnd, uint Msg, nint wParam, nint lParam);

        [DllImport("user32.dll", EntryPoint = "EnableMenuItem")]
        private static extern bool EnableMenuItem(nint hMenu, uint uIDEnableItem, uint uEnable);

        public void OpenWindowContextMenu(Window window, nint windowHandle, object sender, MouseButtonEventArgs e)
        {
            var cursorPosition = System.Windows.Forms.Cursor.Position;
            // Passing false returns the window's own system menu for changing, not a reset copy.
            var systemMenu = GetSystemMenu(windowHandle, false);

            EnableMenuItem(systemMenu, SC_MAXIMIZE, MF_GRAYED);
            EnableMenuItem(systemMenu, SC_SIZE, MF_GRAYED);
            EnableMenuItem(systemMenu, SC_MOVE, MF_GRAYED);

            if (window.WindowState == WindowState.Normal)
            {
                EnableMenuItem(systemMenu, SC_RESTORE, MF_GRAYED);
            }
            else
            {
                EnableMenuItem(systemMenu, SC_RESTORE, MF_ENABLED);
            }

            var command = TrackPopupMenuEx(systemMenu, TPM_LEFTALIGN | TPM_RETURNCMD, cursorPosition.X, cursorPosition.Y, windowHandle, IntPtr.Zero);
            // Zero means the menu was dismissed without a choice.
            if (command == 0)
            {
                return;
            }

            // Posting WM_SYSCOMMAND with the command as wParam lets the window perform it, such as
            // minimize or restore, as if the user had chosen it from the normal menu.
            PostMessage(windowHandle, WM_SYSCOMMAND, new IntPtr(command), IntPtr.Zero);
        }
    }
}
