/*
 * Swallows key-down and key-up messages and all client-area mouse-move and button messages for the
 * left, right and middle buttons. Returning true from PreFilterMessage makes the WinForms message
 * loop drop the message before dispatch; every other message passes through untouched.
 */
using System.Windows.Forms;
using OblaLio.Win32;

namespace OblaLio
{
    public class CaptureMessageFilter : IMessageFilter
    {
        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case (int)WinMessage.WM_KEYDOWN:
                case (int)WinMessage.WM_KEYUP:
                    return true;
                case (int)WinMessage.WM_MOUSEMOVE:
                case (int)WinMessage.WM_LBUTTONDOWN:
                case (int)WinMessage.WM_LBUTTONUP:
                case (int)WinMessage.WM_LBUTTONDBLCLK:
                case (int)WinMessage.WM_RBUTTONDOWN:
                case (int)WinMessage.WM_RBUTTONUP:
                case (int)WinMessage.WM_RBUTTONDBLCLK:
                case (int)WinMessage.WM_MBUTTONDOWN:
                case (int)WinMessage.WM_MBUTTONUP:
                case (int)WinMessage.WM_MBUTTONDBLCLK:
                    return true;
            }
            return false;
        }
    }
}
