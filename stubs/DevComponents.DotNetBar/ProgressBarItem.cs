// Stand-in for DevComponents.DotNetBar.ProgressBarItem (ribbon suite, no registry serves it): an item that shows how
// far a value has come between a minimum and a maximum.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ProgressBarItem : ImageItem
    {
        private int value;

        public ProgressBarItem() { }

        public ProgressBarItem(string name, string text) : base(name, text) { }

        public int Minimum { get; set; }

        public int Maximum { get; set; } = 100;

        public int Value
        {
            get => value;
            set
            {
                this.value = Math.Max(Minimum, Math.Min(Maximum, value));
                Refresh();
            }
        }

        public override void Paint(ItemPaintArgs p)
        {
            Rectangle r = DisplayRectangle;
            p.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, Math.Max(0, r.Width - 1), Math.Max(0, r.Height - 1));
            if (Maximum > Minimum)
            {
                int w = (int)((r.Width - 2) * (long)(value - Minimum) / (Maximum - Minimum));
                p.Graphics.FillRectangle(SystemBrushes.Highlight, r.X + 1, r.Y + 1, w, Math.Max(0, r.Height - 2));
            }
        }
    }
}
