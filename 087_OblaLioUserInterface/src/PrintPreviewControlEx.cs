using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The page view of the print preview: the document's pages, drawn through a preview print
    /// controller, laid out Columns by Rows from StartPage at the zoom (or fitted to the view with
    /// AutoZoom), and scrolled by an offset that the navigator (PrintPreviewNavigator) pans and the
    /// mouse wheel scrolls. It also makes the navigator's thumbnail of the whole layout. With
    /// ZoomBoxIn, a box dragged with the left button is zoomed to fill the view.
    /// </summary>
    public class PrintPreviewControlEx : Control
    {
        /// <summary>
        /// The gap around and between the pages, in pixels.
        /// </summary>
        private const int Border = 10;

        /// <summary>
        /// The longer side of the navigator's thumbnail, in pixels.
        /// </summary>
        private const int NavigationSize = 150;

        private PrintDocument document;
        private PreviewPageInfo[] pages;
        private bool autoZoom = true;
        private double zoom = 1.0;
        private int columns = 1;
        private int rows = 1;
        private int startPage;
        private bool useAntiAlias;
        private bool zoomBoxIn;

        /// <summary>
        /// The offset of the printable area on the page, in hundredths of an inch: the preview's
        /// page images start at the paper's corner, while a printer starts at the printable area,
        /// so the images are drawn shifted by it.
        /// </summary>
        private PointF hardMargins;

        /// <summary>
        /// The size of a page in hundredths of an inch, and in pixels at the current zoom.
        /// </summary>
        private Size pageSize = new Size(850, 1100);
        private double pageWidth;
        private double pageHeight;

        private bool boxing;
        private Point boxStart;
        private Rectangle box;

        /// <summary>
        /// Where the layout's corner lies in the view: negative when scrolled, and on a centered
        /// axis the (positive) gap that centers the layout.
        /// </summary>
        internal PointF offset;

        /// <summary>
        /// The size of the whole layout, in pixels.
        /// </summary>
        internal double maxx = 1;
        internal double maxy = 1;

        /// <summary>
        /// Whether the layout fits the view across (down) and so stands centered on that axis.
        /// </summary>
        internal bool xCentered;
        internal bool yCentered;

        /// <summary>
        /// Set when the layout changed, so that the navigator makes its thumbnail again.
        /// </summary>
        internal bool updateNavigation = true;
        internal Image navigation;
        internal int navigationWidth = 1;
        internal int navigationHeight = 1;

        public PrintPreviewControlEx()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.AppWorkspace;
        }

        [DefaultValue(null)]
        public PrintDocument Document
        {
            get { return document; }
            set
            {
                document = value;
                DisposePages();
                Relayout();
            }
        }

        /// <summary>
        /// Whether the zoom is chosen so that the pages fit the view; setting Zoom turns it off.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoZoom
        {
            get { return autoZoom; }
            set
            {
                autoZoom = value;
                Relayout();
            }
        }

        /// <summary>
        /// The zoom, 1 for a page at its real size on the screen.
        /// </summary>
        public double Zoom
        {
            get { return zoom; }
            set
            {
                if (value <= 0)
                    throw new ArgumentOutOfRangeException(nameof(value));
                zoom = value;
                autoZoom = false;
                Relayout();
            }
        }

        [DefaultValue(1)]
        public int Columns
        {
            get { return columns; }
            set
            {
                if (value < 1)
                    throw new ArgumentOutOfRangeException(nameof(value));
                columns = value;
                Relayout();
            }
        }

        [DefaultValue(1)]
        public int Rows
        {
            get { return rows; }
            set
            {
                if (value < 1)
                    throw new ArgumentOutOfRangeException(nameof(value));
                rows = value;
                Relayout();
            }
        }

        [DefaultValue(0)]
        public int StartPage
        {
            get { return startPage; }
            set
            {
                startPage = Math.Max(0, value);
                updateNavigation = true;
                Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool UseAntiAlias
        {
            get { return useAntiAlias; }
            set
            {
                useAntiAlias = value;
                DisposePages();
                Relayout();
            }
        }

        /// <summary>
        /// Whether a box dragged with the left button zooms in on it.
        /// </summary>
        [DefaultValue(false)]
        public bool ZoomBoxIn
        {
            get { return zoomBoxIn; }
            set
            {
                zoomBoxIn = value;
                Cursor = value ? Cursors.Cross : Cursors.Default;
            }
        }

        /// <summary>
        /// Draws the pages again (after the settings changed), with the printable area's offset on
        /// the page, in hundredths of an inch.
        /// </summary>
        public void InvalidatePreview(float hardMarginX, float hardMarginY)
        {
            hardMargins = new PointF(hardMarginX, hardMarginY);
            DisposePages();
            Relayout();
        }

        /// <summary>
        /// Moves the layout by the pixels given (the change of offset), kept inside the view.
        /// </summary>
        internal void Pan(double dx, double dy)
        {
            offset = new PointF((float)(offset.X + dx), (float)(offset.Y + dy));
            ClampOffset();
            Invalidate();
        }

        /// <summary>
        /// Rounds half away from zero toward the next pixel (2.5 gives 3).
        /// </summary>
        internal static int Round(double value)
        {
            return (int)Math.Floor(value + 0.5);
        }

        /// <summary>
        /// Makes the navigator's thumbnail: the whole layout scaled so that its longer side is
        /// NavigationSize pixels.
        /// </summary>
        internal void UpdateNavigation()
        {
            EnsurePages();
            double scale = NavigationSize / Math.Max(maxx, maxy);
            navigationWidth = Math.Max(1, Round(maxx * scale));
            navigationHeight = Math.Max(1, Round(maxy * scale));
            Bitmap bitmap = new Bitmap(navigationWidth, navigationHeight);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(BackColor);
                g.ScaleTransform((float)scale, (float)scale);
                DrawPages(g, PointF.Empty);
            }
            if (navigation != null)
                navigation.Dispose();
            navigation = bitmap;
        }

        /// <summary>
        /// The pages are printed when they are first drawn after a change, not at each change.
        /// </summary>
        private void EnsurePages()
        {
            if (pages == null)
            {
                ComputePreview();
                Relayout();
            }
        }

        /// <summary>
        /// Prints the document into page images through a preview print controller; the document's
        /// own controller is put back afterwards.
        /// </summary>
        private void ComputePreview()
        {
            DisposePages();
            if (document == null)
            {
                pages = new PreviewPageInfo[0];
                return;
            }
            PrintController previousController = document.PrintController;
            PreviewPrintController controller = new PreviewPrintController();
            controller.UseAntiAlias = useAntiAlias;
            try
            {
                document.PrintController = controller;
                document.Print();
                pages = controller.GetPreviewPageInfo();
            }
            finally
            {
                document.PrintController = previousController;
            }
        }

        /// <summary>
        /// Sizes the pages at the zoom (fitting them to the view with AutoZoom) and the layout
        /// around them, then keeps the offset inside the view.
        /// </summary>
        private void Relayout()
        {
            if (pages != null && pages.Length > 0)
                pageSize = pages[0].PhysicalSize;
            else if (document != null)
                pageSize = document.DefaultPageSettings.Bounds.Size;

            float dpiX;
            float dpiY;
            using (Graphics screen = Graphics.FromHwnd(IntPtr.Zero))
            {
                dpiX = screen.DpiX;
                dpiY = screen.DpiY;
            }
            double baseWidth = pageSize.Width * dpiX / 100.0;
            double baseHeight = pageSize.Height * dpiY / 100.0;
            if (autoZoom && baseWidth > 0 && baseHeight > 0)
            {
                double zoomX = (ClientSize.Width - Border * (columns + 1)) / (columns * baseWidth);
                double zoomY = (ClientSize.Height - Border * (rows + 1)) / (rows * baseHeight);
                zoom = Math.Max(0.01, Math.Min(zoomX, zoomY));
            }
            pageWidth = baseWidth * zoom;
            pageHeight = baseHeight * zoom;
            maxx = columns * pageWidth + (columns + 1) * Border;
            maxy = rows * pageHeight + (rows + 1) * Border;
            ClampOffset();
            updateNavigation = true;
            Invalidate();
        }

        /// <summary>
        /// Centers the layout on an axis where it fits the view; elsewhere keeps the offset between
        /// the layout's far edge at the view's far edge and its near edge at the view's near edge.
        /// </summary>
        private void ClampOffset()
        {
            float x = offset.X;
            float y = offset.Y;
            xCentered = maxx <= ClientSize.Width;
            if (xCentered)
                x = (float)((ClientSize.Width - maxx) / 2);
            else
                x = (float)Math.Min(0, Math.Max(ClientSize.Width - maxx, x));
            yCentered = maxy <= ClientSize.Height;
            if (yCentered)
                y = (float)((ClientSize.Height - maxy) / 2);
            else
                y = (float)Math.Min(0, Math.Max(ClientSize.Height - maxy, y));
            offset = new PointF(x, y);
        }

        /// <summary>
        /// Draws the pages of the layout with its corner at origin: white paper with a frame, and on
        /// it the page image shifted by the printable area's offset.
        /// </summary>
        private void DrawPages(Graphics g, PointF origin)
        {
            float pixelsPerX = pageSize.Width > 0 ? (float)(pageWidth / pageSize.Width) : 0;
            float pixelsPerY = pageSize.Height > 0 ? (float)(pageHeight / pageSize.Height) : 0;
            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                {
                    RectangleF rect = new RectangleF(
                        (float)(origin.X + Border + column * (pageWidth + Border)),
                        (float)(origin.Y + Border + row * (pageHeight + Border)),
                        (float)pageWidth, (float)pageHeight);
                    g.FillRectangle(Brushes.White, rect);
                    int index = startPage + row * columns + column;
                    if (pages != null && index < pages.Length)
                    {
                        GraphicsState state = g.Save();
                        g.SetClip(rect);
                        g.DrawImage(pages[index].Image, rect.X + hardMargins.X * pixelsPerX,
                                    rect.Y + hardMargins.Y * pixelsPerY, rect.Width, rect.Height);
                        g.Restore(state);
                    }
                    g.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width, rect.Height);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            EnsurePages();
            Graphics g = e.Graphics;
            if (useAntiAlias)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            }
            DrawPages(g, offset);
            if (boxing && box.Width > 0 && box.Height > 0)
            {
                using (Pen pen = new Pen(Color.Black))
                {
                    pen.DashStyle = DashStyle.Dot;
                    g.DrawRectangle(pen, box);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Relayout();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Pan(0, e.Delta);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (zoomBoxIn && e.Button == MouseButtons.Left)
            {
                boxing = true;
                boxStart = e.Location;
                box = Rectangle.Empty;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (boxing)
            {
                box = Rectangle.FromLTRB(Math.Min(boxStart.X, e.X), Math.Min(boxStart.Y, e.Y),
                                         Math.Max(boxStart.X, e.X), Math.Max(boxStart.Y, e.Y));
                Invalidate();
            }
        }

        /// <summary>
        /// Zooms so that the box fills the view and centers the place it covered; a box of two
        /// pixels or less (a click) only ends the drag.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!boxing)
                return;
            boxing = false;
            if (box.Width > 2 && box.Height > 2)
            {
                double factor = Math.Min((double)ClientSize.Width / box.Width, (double)ClientSize.Height / box.Height);
                double relativeX = (box.X + box.Width / 2.0 - offset.X) / maxx;
                double relativeY = (box.Y + box.Height / 2.0 - offset.Y) / maxy;
                zoom *= factor;
                autoZoom = false;
                Relayout();
                offset = new PointF((float)(ClientSize.Width / 2.0 - relativeX * maxx),
                                    (float)(ClientSize.Height / 2.0 - relativeY * maxy));
                ClampOffset();
            }
            box = Rectangle.Empty;
            Invalidate();
        }

        private void DisposePages()
        {
            if (pages == null)
                return;
            foreach (PreviewPageInfo page in pages)
                page.Image.Dispose();
            pages = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposePages();
                if (navigation != null)
                {
                    navigation.Dispose();
                    navigation = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
