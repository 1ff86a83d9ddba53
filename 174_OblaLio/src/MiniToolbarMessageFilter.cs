/*
 * Watches the application's message stream for one mini toolbar form and decides when it should
 * close, fade, or hand typing back to its owner. PreFilterMessage reacts to wheel, click, key and
 * mouse-move messages. Input that lands outside the toolbar raises CloseForm, and mouse moves
 * update a distance-based Opacity that is announced through OpacityChanged. Holding Ctrl or Shift
 * disables the toolbar until the key is released. The filter acts only while the form is
 * undisposed, and the only messages it swallows are the typed characters it redirects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Win32;

namespace OblaLio
{
    public class MiniToolbarMessageFilter : IMessageFilter
    {
        /// <summary>
        /// Shared counter that gives each new filter a distinct id in creation order.
        /// </summary>
        private static int nextId;
        internal int id;

        private readonly MiniToolbarBase miniToolbarForm;
        private double opacity;
        private double distance;
        private readonly int minMoveDistance;
        private readonly int maxMoveDistance;
        private readonly int minFadeDistance;
        private readonly int maxFadeDistance;
        /// <summary>
        /// Set the first time the cursor is inside the toolbar's client area; from then on the
        /// larger max distances apply, and this class never clears it.
        /// </summary>
        private bool visited;

        /// <summary>
        /// Distances are in screen pixels: the cursor may move minMoveDistance from the toolbar
        /// before it closes, and maxMoveDistance once it has been over it; the fade distances
        /// likewise.
        /// </summary>
        public MiniToolbarMessageFilter(MiniToolbarBase miniToolbarForm, int minMoveDistance, int maxMoveDistance, int minFadeDistance, int maxFadeDistance)
        {
            this.id = nextId++;
            this.miniToolbarForm = miniToolbarForm;
            this.minMoveDistance = minMoveDistance;
            this.maxMoveDistance = maxMoveDistance;
            this.minFadeDistance = minFadeDistance;
            this.maxFadeDistance = maxFadeDistance;
            // Starting at 1 means the first computed value below that raises OpacityChanged.
            this.opacity = 1;
        }

        public double Opacity
        {
            get { return this.opacity; }
        }

        public event EventHandler OpacityChanged;

        private void OnOpacityChanged()
        {
            if (this.OpacityChanged != null)
                this.OpacityChanged(this, EventArgs.Empty);
        }

        public event EventHandler CloseForm;

        /// <summary>
        /// Does not close the form itself; subscribers to CloseForm act on the request, and with no
        /// subscriber nothing happens.
        /// </summary>
        private void TryCloseMiniToolbar()
        {
            if (this.CloseForm != null)
                this.CloseForm(this, EventArgs.Empty);
        }

        /// <summary>
        /// True only when the toolbar is enabled, active and its spin box holds focus; the wheel
        /// case uses this to let a focused spin box take the wheel instead of closing the toolbar.
        /// </summary>
        private bool DoesSpinBoxHaveFocus()
        {
            if (miniToolbarForm.IsDisabled)
                return false;
            if (!miniToolbarForm.IsActive)
                return false;

            return miniToolbarForm.IsSpinBoxControlFocused();
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (!this.miniToolbarForm.IsDisposed)
            {
                switch (m.Msg)
                {
                    case (int)WinMessage.WM_MOUSEWHEEL:
                        if (this.miniToolbarForm.CloseOnMouseWheel && !DoesSpinBoxHaveFocus())
                            this.TryCloseMiniToolbar();
                        break;
                    case (int)WinMessage.WM_MBUTTONDOWN:
                        this.TryCloseMiniToolbar();
                        break;
                    case (int)WinMessage.WM_KEYDOWN:
                    case (int)WinMessage.WM_SYSKEYDOWN:
                        // WParam of a key message carries the virtual-key code, which casts
                        // directly to Keys; ControlKey and ShiftKey are the bare modifier keys.
                        Keys keyDown = (Keys)(int)m.WParam;
                        if ((keyDown == Keys.ControlKey || keyDown == Keys.ShiftKey) && !miniToolbarForm.IsFormLocked)
                            this.miniToolbarForm.IsDisabled = true;
                        break;
                    case (int)WinMessage.WM_KEYUP:
                    case (int)WinMessage.WM_SYSKEYUP:
                        Keys keyUp = (Keys)(int)m.WParam;
                        // Releasing the key re-enables the toolbar even when IsFormLocked is set.
                        if (keyUp == Keys.ControlKey || keyUp == Keys.ShiftKey)
                            this.miniToolbarForm.IsDisabled = false;
                        break;
                    case (int)WinMessage.WM_CHAR:
                        // A typed character arriving while the toolbar is enabled and active, with
                        // no input control focused, belongs to the owner. The toolbar disables
                        // itself, journals the key, sends the message synchronously to the owner,
                        // and swallows the original by returning true. Without an owner, the
                        // toolbar still stays disabled and the message continues normally.
                        if (!this.miniToolbarForm.IsDisabled && this.miniToolbarForm.IsActive && !this.miniToolbarForm.IsInputControlFocused())
                        {
                            this.miniToolbarForm.IsDisabled = true;
                            IWin32Window owner = this.miniToolbarForm.OwnerInternal;
                            if (owner != null)
                            {
                                ApplicationHelper.Instance.IMainForm.WriteKeyPressToJournal(m.WParam.ToInt32());
                                UnsafeNativeMethods.SendMessage(owner.Handle, (uint)m.Msg, m.WParam, m.LParam);
                                return true;
                            }
                        }
                        break;
                    case (int)WinMessage.WM_LBUTTONDOWN:
                        // A click counts as on the toolbar only if it targets the form window or
                        // its active control. Clicks on other child controls go to
                        // CheckCloseMiniToolvar, which keeps the toolbar open because their root
                        // ancestor is the form.
                        if (m.HWnd == this.miniToolbarForm.Handle || (this.miniToolbarForm.ActiveControl != null && m.HWnd == this.miniToolbarForm.ActiveControl.Handle))
                        {
                            // Clicked on mini toolbar
                            this.miniToolbarForm.Clicked = true;
                            this.miniToolbarForm.ClearLock = true;
                        }
                        else
                            CheckCloseMiniToolvar(m.HWnd);
                        break;
                    case (int)WinMessage.WM_NCLBUTTONDOWN:
                    case (int)WinMessage.WM_NCRBUTTONDOWN:
                    case (int)WinMessage.WM_RBUTTONDOWN:
                        CheckCloseMiniToolvar(m.HWnd);
                        break;
                    case (int)WinMessage.WM_MOUSEMOVE:
                        if (miniToolbarForm.Fade)
                            DoMouseMove();
                        // Mouse moves always pass through, so the rest of the application still
                        // receives them.
                        return false;
                }
            }
            return false;
        }


        /// <summary>
        /// Requests a close unless the clicked window's root ancestor is the toolbar form or that
        /// window currently holds mouse capture.
        /// </summary>
        private void CheckCloseMiniToolvar(IntPtr hwnd)
        {
            if (UnsafeNativeMethods.GetAncestor(hwnd, UnsafeNativeMethods.GetAncestorFlags.GetRoot) != this.miniToolbarForm.Handle
                && UnsafeNativeMethods.GetCapture() != hwnd)
                this.TryCloseMiniToolbar();
        }

        private void DoMouseMove()
        {
            if (this.miniToolbarForm.Visible)
            {
                Point cursorPosition = this.miniToolbarForm.CursorPosition;
                Rectangle clientRectScreen = this.miniToolbarForm.ClientRectangle;
                clientRectScreen = this.miniToolbarForm.RectangleToScreen(clientRectScreen);
                if (clientRectScreen.Contains(cursorPosition))
                {
                    visited = true;
                }
                int MoveDistance = visited ? maxMoveDistance : minMoveDistance;
                int FadeDistance = visited ? maxFadeDistance : minFadeDistance;

                // left and top are positive while the cursor is left of or above the rectangle;
                // right and bottom are positive while it is left of the right edge or above the
                // bottom edge. The branches below reduce these to the larger of the horizontal and
                // vertical gaps. Example: a client rect from (100,50) to (300,150) with the cursor
                // at (80,170) gives left 20, right 220, top -120, bottom -20, which is the Bottom
                // Left case, so distance is max(20, 20) = 20.
                double left = clientRectScreen.Left - cursorPosition.X;
                double right = clientRectScreen.Left + clientRectScreen.Width - cursorPosition.X;
                double top = clientRectScreen.Top - cursorPosition.Y;
                double bottom = clientRectScreen.Top + clientRectScreen.Height - cursorPosition.Y;

                if (left > 0 && right > 0)
                {
                    if (top > 0 && bottom > 0)
                        this.distance = Math.Max(left, top); // Top Left
                    else if (top < 0 && bottom > 0)
                        this.distance = left; // Left
                    else
                        this.distance = Math.Max(left, -bottom); // Bottom Left
                }
                else if (left < 0 && right > 0)
                {
                    if (top > 0 && bottom > 0)
                        this.distance = top; // Top
                    else if (top < 0 && bottom > 0)
                        this.distance = 0; // Inside
                    else
                        this.distance = -bottom; // Bottom
                }
                else
                {
                    if (top > 0 && bottom > 0)
                        this.distance = Math.Max(-right, top); // Top Right
                    else if (top < 0 && bottom > 0)
                        this.distance = -right; // Right
                    else
                        this.distance = Math.Max(-right, -bottom); // Bottom Right
                }

                // This only requests a close; opacity is still recomputed below for the same move.
                if (this.distance > MoveDistance)
                    this.TryCloseMiniToolbar();

                double opacity;
                // Opacity falls linearly from 1 at the edge to 0 at FadeDistance and is set to
                // 0.02 beyond it. For example, FadeDistance 100 and distance 25 give 0.75. The
                // user's maximum-opacity setting then caps the result.
                if (this.distance < FadeDistance)
                    opacity = 1 - (this.distance / FadeDistance);
                else
                    opacity = .02;

                if (opacity > UserSettings.Default.MiniToolbarMaxOpacity)
                    opacity = UserSettings.Default.MiniToolbarMaxOpacity;

                // OpacityChanged fires only on a real change, so continued movement beyond the
                // fade range raises it once.
                if (opacity != this.opacity)
                {
                    this.opacity = opacity;
                    this.OnOpacityChanged();
                }
            }
        }
    }
}
