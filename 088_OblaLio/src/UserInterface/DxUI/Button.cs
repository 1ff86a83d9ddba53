using System;
using System.Drawing;

namespace OblaLio.UserInterface.DxUI
{
    /// <summary>
    /// A push button of a Dialog: a press and release over it raises Click (which runs the bound
    /// UICommand); Checked follows the command's checked state.
    /// </summary>
    public class Button : Control
    {
        protected bool isPressed;
        protected bool isChecked;

        public Button(Dialog parent)
            : base(parent)
        {
            controlType = ControlType.Button;
        }

        public event EventHandler Click;

        public event EventHandler CheckedChanged;

        public bool IsPressed
        {
            get { return isPressed; }
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                EventHandler handler = CheckedChanged;
                if (handler != null)
                    handler(this, EventArgs.Empty);
                Invalidate();
            }
        }

        public override bool OnLeftButtonDown(Point pt)
        {
            if (!Enabled || !Visible || !ContainsPoint(pt))
                return false;
            isPressed = true;
            if (parentDialog != null)
                parentDialog.RequestFocus(this);
            return true;
        }

        /// <summary>
        /// Ends a press; Click is raised only when the release is over the button.
        /// </summary>
        public override bool OnLeftButtonUp(Point pt)
        {
            if (!isPressed)
                return false;
            isPressed = false;
            if (Enabled && Visible && ContainsPoint(pt))
            {
                EventHandler handler = Click;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
            return true;
        }

        public override void OnMouseExit()
        {
            base.OnMouseExit();
            Invalidate();
        }

        public override void OnMouseEnter()
        {
            base.OnMouseEnter();
            Invalidate();
        }
    }
}
