// Stand-in for DevComponents.DotNetBar.ButtonX (ribbon suite, no registry serves it): a button that can be checked,
// shows hover and pressed images, and drops down its sub-items when it has some.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        private readonly ButtonItem item = new ButtonItem();
        private bool isChecked;
        private bool hot;
        private bool pressed;

        public event EventHandler PopupShowing;

        public eButtonColor ColorTable { get; set; } = eButtonColor.Default;

        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;

        public eHotTrackingStyle HotTrackingStyle { get; set; }

        public Image HoverImage { get; set; }

        public Image PressedImage { get; set; }

        public IShapeDescriptor Shape { get; set; }

        public bool ShowSubItems { get; set; } = true;

        public string Tooltip { get; set; } = "";

        /// <summary>The items the button drops down.</summary>
        public SubItemsCollection SubItems => item.SubItems;

        public bool Expanded
        {
            get => item.Expanded;
            set => item.Expanded = value;
        }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Invalidate();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ShowSubItems && SubItems.Count > 0 && !Expanded)
            {
                PopupShowing?.Invoke(this, EventArgs.Empty);
                Expanded = true;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hot = true;
            base.OnMouseEnter(e);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hot = false;
            base.OnMouseLeave(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressed = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = false;
            base.OnMouseUp(e);
        }

        /// <summary>Paints the button, then the image of its state (pressed, hot, normal) in the middle.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Checked) ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.SunkenInner);
            Image image = pressed && PressedImage != null ? PressedImage : hot && HoverImage != null ? HoverImage : null;
            if (image != null) e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
        }
    }
}
