// Stand-in for DevComponents.DotNetBar.Controls.ProgressBarX (ribbon suite, no registry serves it): a control that
// shows a progress bar item filling it (see ProgressBarItem), with its text over it when TextVisible.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ProgressBarX : ItemControl
    {
        private readonly ProgressBarItem item = new ProgressBarItem();

        public ProgressBarX()
        {
            Items.Add(item);
        }

        public int Minimum
        {
            get => item.Minimum;
            set => item.Minimum = value;
        }

        public int Maximum
        {
            get => item.Maximum;
            set => item.Maximum = value;
        }

        public int Value
        {
            get => item.Value;
            set => item.Value = value;
        }

        public Color ChunkColor { get; set; } = SystemColors.Highlight;

        public Color ChunkColor2 { get; set; } = Color.Empty;

        public bool TextVisible { get; set; }

        public bool FocusCuesEnabled { get; set; } = true;

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            item.Size = ClientSize;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (TextVisible && !string.IsNullOrEmpty(Text))
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
