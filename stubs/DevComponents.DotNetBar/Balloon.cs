// Stand-in for DevComponents.DotNetBar.Balloon (ribbon suite, no registry serves it): a small notice window with a
// caption (image and text) over its text; with AutoClose it closes itself after AutoCloseTimeOut seconds (none for 0).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Balloon : Form
    {
        private readonly Timer closeTimer = new Timer();

        public Balloon()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            closeTimer.Tick += (s, e) =>
            {
                closeTimer.Stop();
                Close();
            };
        }

        public eBallonStyle Style { get; set; }

        public Image CaptionImage { get; set; }

        public string CaptionText { get; set; } = "";

        public Color BackColor2 { get; set; } = Color.Empty;

        public Color BorderColor { get; set; } = SystemColors.WindowFrame;

        public eAlertAnimation AlertAnimation { get; set; }

        public int AlertAnimationDuration { get; set; } = 200;

        public bool AutoClose { get; set; } = true;

        /// <summary>Seconds before an auto-closing balloon closes; 0 keeps it open.</summary>
        public int AutoCloseTimeOut { get; set; } = 5;

        private bool showFocused = true;

        protected override bool ShowWithoutActivation => !showFocused;

        /// <summary>Shows the balloon just above the item on the control that displays it; the balloon takes the focus
        /// only if balloonFocus is set.</summary>
        public void Show(BaseItem item, bool balloonFocus)
        {
            if (item?.ContainerControl is Control owner)
            {
                Point p = owner.PointToScreen(item.Bounds.Location);
                Location = new Point(p.X, p.Y - Height);
            }
            showFocused = balloonFocus;
            Show();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (AutoClose && AutoCloseTimeOut > 0)
            {
                closeTimer.Interval = AutoCloseTimeOut * 1000;
                closeTimer.Start();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0) return;
            using (Brush brush = BackColor2.IsEmpty ? (Brush)new SolidBrush(BackColor) : new LinearGradientBrush(r, BackColor, BackColor2, 90f))
            {
                e.Graphics.FillRectangle(brush, r);
            }
            using (var pen = new Pen(BorderColor)) e.Graphics.DrawRectangle(pen, 0, 0, r.Width - 1, r.Height - 1);
            int x = 6, captionHeight = 20;
            if (CaptionImage != null)
            {
                e.Graphics.DrawImage(CaptionImage, x, 4, CaptionImage.Width, CaptionImage.Height);
                x += CaptionImage.Width + 4;
                captionHeight = Math.Max(captionHeight, CaptionImage.Height + 4);
            }
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, CaptionText, bold, new Rectangle(x, 4, r.Width - x - 6, captionHeight), ForeColor, TextFormatFlags.VerticalCenter);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(6, captionHeight + 6, r.Width - 12, r.Height - captionHeight - 10), ForeColor, TextFormatFlags.WordBreak);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
