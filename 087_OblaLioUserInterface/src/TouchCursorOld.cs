using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OblaLio.Win32;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The older touch markers: one layered popup window for each of the touch ids 0 to 2. A marker
    /// is a ring around the touch point, filled as a pie slice that starts at twelve o'clock and
    /// sweeps Angle degrees (the hold timer turns it); a primary touch and a carrier are filled in
    /// different colours. Ids outside 0 to 2 throw on the arrays.
    /// </summary>
    static class TouchCursorOld
    {
        const int cursorCnt = 3;
        const int cursorWidth = 128;
        const int cursorHeight = 128;
        const int cursorCenterX = cursorWidth / 2;
        const int cursorCenterY = cursorHeight / 2;

        static readonly bool[] primary = new bool[cursorCnt];
        static readonly bool[] visible = new bool[cursorCnt];
        static readonly MarkerWindow[] cursors = new MarkerWindow[cursorCnt];
        static readonly Point[] positions = new Point[cursorCnt];

        /// <summary>
        /// Sweep angle in degrees of the pie fill, shared by all markers. It is drawn at the next
        /// Show or Update.
        /// </summary>
        public static int Angle { get; set; }

        /// <summary>
        /// Shows the marker of the id centred on the screen point.
        /// </summary>
        public static void Show(int id, Point location, bool isPrimary)
        {
            primary[id] = isPrimary;
            visible[id] = true;
            if (cursors[id] == null || cursors[id].IsDisposed)
                cursors[id] = new MarkerWindow();
            Draw(id, location);
            if (!cursors[id].Visible)
                cursors[id].Show();
        }

        /// <summary>
        /// Moves a shown marker to the screen point; for a hidden id nothing happens.
        /// </summary>
        public static void Update(int id, Point location)
        {
            if (visible[id])
                Draw(id, location);
        }

        public static void Hide(int id)
        {
            if (visible[id])
            {
                visible[id] = false;
                cursors[id].Hide();
            }
        }

        public static bool IsVisible(int id)
        {
            return visible[id];
        }

        static void Draw(int id, Point location)
        {
            positions[id] = new Point(location.X - cursorCenterX, location.Y - cursorCenterY);
            using (Bitmap image = new Bitmap(cursorWidth, cursorHeight, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.Transparent);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    Rectangle circle = new Rectangle(2, 2, cursorWidth - 5, cursorHeight - 5);
                    Color color = primary[id] ? Color.Orange : Color.DodgerBlue;
                    if (Angle != 0)
                    {
                        using (Brush brush = new SolidBrush(Color.FromArgb(90, color)))
                            g.FillPie(brush, circle, -90, Angle);
                    }
                    using (Pen pen = new Pen(Color.FromArgb(200, color), 3f))
                        g.DrawEllipse(pen, circle);
                }
                cursors[id].SetImage(image, positions[id]);
            }
        }

        /// <summary>
        /// A popup that shows a per-pixel alpha image, never takes the focus and lets mouse and
        /// touch input through to the window below.
        /// </summary>
        class MarkerWindow : Form
        {
            const int WS_EX_TRANSPARENT = 0x00000020;
            const int WS_EX_TOOLWINDOW = 0x00000080;
            const int WS_EX_LAYERED = 0x00080000;
            const int WS_EX_NOACTIVATE = 0x08000000;

            public MarkerWindow()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                TopMost = true;
                StartPosition = FormStartPosition.Manual;
                Size = new Size(cursorWidth, cursorHeight);
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }

            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams createParams = base.CreateParams;
                    createParams.ExStyle |= WS_EX_TRANSPARENT | WS_EX_TOOLWINDOW | WS_EX_LAYERED | WS_EX_NOACTIVATE;
                    return createParams;
                }
            }

            /// <summary>
            /// Puts the image at the screen position through UpdateLayeredWindow; every handle made
            /// here is released at the end.
            /// </summary>
            public void SetImage(Bitmap image, Point topLeft)
            {
                UnsafeNativeMethods.Point ptSrc = new UnsafeNativeMethods.Point(0, 0);
                UnsafeNativeMethods.Point ptDest = new UnsafeNativeMethods.Point(topLeft.X, topLeft.Y);
                UnsafeNativeMethods.Size size = new UnsafeNativeMethods.Size(image.Width, image.Height);
                IntPtr screenDC = UnsafeNativeMethods.GetDC(IntPtr.Zero);
                IntPtr bitmapDC = UnsafeNativeMethods.CreateCompatibleDC(screenDC);
                IntPtr bmp = image.GetHbitmap(Color.FromArgb(0));
                IntPtr oldObj = UnsafeNativeMethods.SelectObject(bitmapDC, bmp);

                UnsafeNativeMethods.BLENDFUNCTION blend = new UnsafeNativeMethods.BLENDFUNCTION();
                blend.BlendOp = UnsafeNativeMethods.AC_SRC_OVER;
                blend.BlendFlags = 0;
                blend.SourceConstantAlpha = 255;
                blend.AlphaFormat = UnsafeNativeMethods.AC_SRC_ALPHA;

                UnsafeNativeMethods.UpdateLayeredWindow(Handle, screenDC, ref ptDest, ref size, bitmapDC, ref ptSrc, 0, ref blend, UnsafeNativeMethods.ULW_ALPHA);

                UnsafeNativeMethods.SelectObject(bitmapDC, oldObj);
                UnsafeNativeMethods.DeleteObject(bmp);
                UnsafeNativeMethods.DeleteDC(bitmapDC);
                UnsafeNativeMethods.ReleaseDC(IntPtr.Zero, screenDC);
            }
        }
    }
}
