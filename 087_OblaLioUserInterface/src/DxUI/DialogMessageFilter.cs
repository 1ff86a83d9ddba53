/*
 * Turns a graphics scene's mouse events into Windows mouse message codes and offers them to that
 * scene's dialogs. Each handler picks a code, by which button was pressed for down, up and
 * double-click, then calls OnMouseEvent. OnMouseEvent walks the scene's dialogs from the shared
 * DialogResourceManager and stops at the first visible one whose MessageProc accepts the message.
 * True means a dialog consumed the event; false means none did, or that the event is not forwarded
 * at all.
 */
using OblaLio.Modeler;

namespace OblaLio.UserInterface.DxUI
{
    using WM = OblaLio.UserInterface.WindowsMessages;

    /// <summary>
    /// Dlg message translator class
    /// </summary>
    public class DialogMessageFilter : InputEventWatch
    {
        #region Mouse Handling
        /// <summary>
        /// Kept in a static field shared by every filter. It stays null until the first mouse event
        /// fetches DialogResourceManager.Instance.
        /// </summary>
        private static DialogResourceManager dialogManager = null;
        internal bool OnMouseEvent(GraphicsScene scene, int msg, System.EventArgs e)
        {
            if (dialogManager == null)
            {
                dialogManager = DialogResourceManager.Instance;
            }

            // The order GetDialogs returns decides which dialog is asked first. Hidden dialogs are
            // skipped, and once one dialog returns true, the rest are not asked.
            foreach (Dialog dlg in dialogManager.GetDialogs(scene))
            {
                if (dlg.Visible && dlg.MessageProc(msg, e))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Enter and hover are not forwarded to any dialog.
        /// </summary>
        public override void OnMouseEnter(GraphicsScene scene, System.EventArgs e)
        {
        }

        public override void OnMouseLeave(GraphicsScene scene, System.EventArgs e)
        {
            // A leave event cannot be reported as consumed, so the forwarding result is dropped.
            OnMouseEvent(scene, WM.WM_MOUSELEAVE, e);
        }

        public override void OnMouseHover(GraphicsScene scene, System.EventArgs e)
        {
        }

        public override bool OnMouseDown(GraphicsScene scene, System.EventArgs e)
        {
            int msg = 0;

            // The cast requires e to be a MouseEventArgs; any other EventArgs type throws
            // InvalidCastException here.
            System.Windows.Forms.MouseEventArgs me = (System.Windows.Forms.MouseEventArgs)e;
            if (me.Button == System.Windows.Forms.MouseButtons.Left)
            {
                msg = WM.WM_LBUTTONDOWN;
            }
            else if (me.Button == System.Windows.Forms.MouseButtons.Right)
            {
                msg = WM.WM_RBUTTONDOWN;
            }
            else if (me.Button == System.Windows.Forms.MouseButtons.Middle)
            {
                msg = WM.WM_MBUTTONDOWN;
            }
            else
            {
                // Buttons other than left, right and middle, such as the extra X buttons or None,
                // produce no message and report the event as unhandled.
                return false;
            }
            return OnMouseEvent(scene, msg, e);
        }

        public override bool OnMouseMove(GraphicsScene scene, System.EventArgs e)
        {
            return OnMouseEvent(scene, WM.WM_MOUSEMOVE, e);
        }

        public override bool OnMouseUp(GraphicsScene scene, System.EventArgs e)
        {
            int msg = 0;

            System.Windows.Forms.MouseEventArgs me = (System.Windows.Forms.MouseEventArgs)e;
            if (me.Button == System.Windows.Forms.MouseButtons.Left)
            {
                msg = WM.WM_LBUTTONUP;
            }
            else if (me.Button == System.Windows.Forms.MouseButtons.Right)
            {
                msg = WM.WM_RBUTTONUP;
            }
            else if (me.Button == System.Windows.Forms.MouseButtons.Middle)
            {
                msg = WM.WM_MBUTTONUP;
            }
            else
            {
                return false;
            }

            return OnMouseEvent(scene, msg, e);
        }

        /// <summary>
        /// Clicks are never forwarded; only the separate down, up and double-click handlers send
        /// button messages.
        /// </summary>
        public override bool OnMouseClick(GraphicsScene scene, System.EventArgs e)
        {
            return false;
        }

        public override bool OnMouseDoubleClick(GraphicsScene scene, System.EventArgs e)
        {
            // Same button mapping as down and up, using the double-click codes.
            int msg = 0;

            System.Windows.Forms.MouseEventArgs me = (System.Windows.Forms.MouseEventArgs)e;
            if (me.Button == System.Windows.Forms.MouseButtons.Left)
            {
                msg = WM.WM_LBUTTONDBLCLK;
            }
            else if (me.Button == System.Windows.Forms.MouseButtons.Right)
            {
                msg = WM.WM_RBUTTONDBLCLK;
            }
            else if (me.Button == System.Windows.Forms.MouseButtons.Middle)
            {
                msg = WM.WM_MBUTTONDBLCLK;
            }
            else
            {
                return false;
            }

            return OnMouseEvent(scene, msg, e);
        }

        public override bool OnMouseWheel(GraphicsScene scene, System.EventArgs e)
        {
            // No button check or cast is made, so e need not be a MouseEventArgs here; the same
            // holds for mouse move.
            return OnMouseEvent(scene, WM.WM_MOUSEWHEEL, e);
        }
        #endregion
    }
}
