// Stand-in for DevComponents.DotNetBar.TextBoxItem (ribbon suite, no registry serves it): an item that holds a text
// box: its key events are the text box's, and a watermark shows while it is empty.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar
{
    public class TextBoxItem : ImageItem
    {
        public TextBoxItem() : this("", "") { }

        public TextBoxItem(string name) : this(name, "") { }

        public TextBoxItem(string name, string caption) : base(name, caption)
        {
            TextBox = new TextBoxX { Width = 64 };
            TextBox.KeyPress += (s, e) => KeyPress?.Invoke(this, e);
            TextBox.KeyUp += (s, e) => KeyUp?.Invoke(this, e);
            TextBox.KeyDown += (s, e) => InternalKeyDown(e);
        }

        public event KeyPressEventHandler KeyPress;
        public event KeyEventHandler KeyUp;

        /// <summary>The text box this item shows.</summary>
        public TextBoxX TextBox { get; }

        public int TextBoxWidth
        {
            get => TextBox.Width;
            set => TextBox.Width = value;
        }

        public int TextBoxHeight
        {
            get => TextBox.Height;
            set => TextBox.Height = value;
        }

        public bool WatermarkEnabled
        {
            get => TextBox.WatermarkEnabled;
            set => TextBox.WatermarkEnabled = value;
        }

        public string WatermarkText
        {
            get => TextBox.WatermarkText;
            set => TextBox.WatermarkText = value;
        }

        public Color WatermarkColor
        {
            get => TextBox.WatermarkColor;
            set => TextBox.WatermarkColor = value;
        }

        public eWatermarkBehavior WatermarkBehavior
        {
            get => TextBox.WatermarkBehavior;
            set => TextBox.WatermarkBehavior = value;
        }

        /// <summary>Takes the focus away from the text box.</summary>
        public override void ReleaseFocus()
        {
            base.ReleaseFocus();
            if (TextBox.Focused) TextBox.Parent?.Focus();
        }

        public override void RecalcSize()
        {
            WidthInternal = TextBoxWidth;
            HeightInternal = Math.Max(TextBox.Height, 20);
        }

        public override void Paint(ItemPaintArgs p)
        {
            ItemPainter.Host(TextBox, p.ContainerControl, DisplayRectangle, Visible && Enabled);
        }

        protected override void OnVisibleChanged(bool newValue)
        {
            TextBox.Visible = newValue;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) TextBox.Dispose();
            base.Dispose(disposing);
        }
    }
}
