// Stand-in for DevComponents.DotNetBar.ControlContainerItem (ribbon suite, no registry serves it): an item that shows
// a Windows Forms control at its place on a bar or panel.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ControlContainerItem : ImageItem
    {
        private Control control;

        public ControlContainerItem() { }

        public ControlContainerItem(string name) : base(name, "") { }

        public ControlContainerItem(string name, string text) : base(name, text) { }

        public Control Control
        {
            get => control;
            set
            {
                if (control == value) return;
                control = value;
                Parent?.RecalcSize();
                Refresh();
            }
        }

        public bool AllowItemResize { get; set; } = true;

        public eMenuVisibility MenuVisibility { get; set; }

        /// <summary>The item takes the control's size.</summary>
        public override void RecalcSize()
        {
            if (control == null)
            {
                base.RecalcSize();
                return;
            }
            WidthInternal = control.Width;
            HeightInternal = control.Height;
        }

        public override void Paint(ItemPaintArgs p)
        {
            ItemPainter.Host(control, p.ContainerControl, DisplayRectangle, Visible && Enabled);
        }

        protected override void OnVisibleChanged(bool newValue)
        {
            if (control != null) control.Visible = newValue;
        }
    }
}
