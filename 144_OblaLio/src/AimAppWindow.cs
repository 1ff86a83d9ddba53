using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio
{
    // For tracking WM_ACTIVATEAPP messages from the AIM GUI app since we don't have direct access to those messages
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public class AimAppWindow : NativeWindow
    {
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // The window is only activated when wParam is non-zero. Zero means another application
            // is taking focus.
            if (m.Msg == 0x1C)     // 0x1C = WM_ACTIVATEAPP
            {
                // see Win32 help for WM_ACTIVATEAPP - wParam contains non-zero if the application is being activated, and
                // either way it's now in a different process than the popups belong to (not for Modal UIs)
                if (m.WParam == (IntPtr)0)
                {
                    // close all popup windows that belong to this application to prevent them from continuing to draw off the main window
                    PopupManager.CloseAllPopups();
                }
            }
            // The base handler still gets every message, including WM_ACTIVATEAPP.
            base.WndProc(ref m);
        }
    }
}
