// Stand-in for DevComponents.DotNetBar.Controls.TextBoxX (ribbon suite, no registry serves it): a text box that shows
// a watermark text while it is empty (and, if so set, while it has no focus), with a border style.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        private const int WM_PAINT = 0x000F;

        public ElementStyle Border { get; } = new ElementStyle();

        public bool WatermarkEnabled { get; set; } = true;

        public string WatermarkText { get; set; } = "";

        public Color WatermarkColor { get; set; } = SystemColors.GrayText;

        public eWatermarkBehavior WatermarkBehavior { get; set; } = eWatermarkBehavior.HideOnFocus;

        /// <summary>Whether the watermark shows now: enabled, a text set, the box empty and, for HideOnFocus, not focused.</summary>
        internal bool ShowsWatermark => WatermarkEnabled && !string.IsNullOrEmpty(WatermarkText) && TextLength == 0
            && !(WatermarkBehavior == eWatermarkBehavior.HideOnFocus && Focused);

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && ShowsWatermark)
            {
                using (Graphics g = CreateGraphics())
                {
                    TextRenderer.DrawText(g, WatermarkText, Font, ClientRectangle, WatermarkColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }
    }
}
