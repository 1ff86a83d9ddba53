/*
 * A text box inside a SnapEditForm that closes that form when it loses keyboard focus. Pressing
 * Return, or a mouse press outside the box, marks the coming focus loss as expected, so it does
 * not trigger another close.
 */
using System;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    class SnapTextBox : TextBox
    {
        SnapEditForm ParentForm { get { return Parent as SnapEditForm; } }

        /// <summary>
        /// Set just before the box closes the form, or once Return is pressed, so that the
        /// following WM_KILLFOCUS does not call Close on the parent form again.
        /// </summary>
        bool ignoreKillFocus;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Return)
                ignoreKillFocus = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (ScreenKeys.IgnoreMouse)
                return;
            if (!ClientRectangle.Contains(e.Location))
            {
                // The flag is set before Close, because closing the form takes focus from the box.
                ignoreKillFocus = true;
                SnapEditForm form = ParentForm;
                // The screen position of the press is stored on a static field of SnapEditForm
                // before the close, so it is available afterwards.
                SnapEditForm.MouseDownPoint = PointToScreen(e.Location);
                form.Close(SnapEditFormResult.Click);
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x08 && !ignoreKillFocus) // WM_KILLFOCUS
                ParentForm.Close();
            base.WndProc(ref m);
        }
    }
}
