/*
 * Draws a 191-by-191 multi-touch cursor and shows it through a layered window with per-pixel
 * alpha. Each DrawCursor call picks a sprite frame from the Down and Out bits and, unless Out is
 * set, overlays each button flagged in buttonOn. While scroll is set it adds a translucent circle
 * at button 6, then copies the bitmap to the screen at cursorTopLeft.
 */
using OblaLio.Collections;
using OblaLio.Win32;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using UM = OblaLio.Properties.Resources;

namespace OblaLio.UserInterface
{
    class TouchCursor : TouchCursorBase
    {
        #region Fields (4)
        /// <summary>
        /// One pair per button index 0 to 6, matching buttonOn. First is the destination rectangle
        /// in the cursor bitmap and Second the source rectangle in the sprite image, as passed to
        /// DrawImage.
        /// </summary>
        private Pair<Rectangle, Rectangle>[] buttonRect = new Pair<Rectangle, Rectangle>[]
        {
                new Pair<Rectangle,Rectangle>(new Rectangle(39,129, 62,62),new Rectangle(   570,   0, 62, 62)),
                new Pair<Rectangle,Rectangle>(new Rectangle( 0, 90, 62,62),new Rectangle(   631,   0, 62, 62)),
                new Pair<Rectangle,Rectangle>(new Rectangle( 0, 37, 62,62),new Rectangle(   692,   0, 62, 62)),
                new Pair<Rectangle,Rectangle>(new Rectangle(38,  0, 62,62),new Rectangle(   570,  61, 62, 62)),
                new Pair<Rectangle,Rectangle>(new Rectangle(91,  0, 62,62),new Rectangle(   631,  61, 62, 62)),
                new Pair<Rectangle,Rectangle>(new Rectangle(129,37, 62,62),new Rectangle(   692,  61, 62, 62)),
                new Pair<Rectangle,Rectangle>(new Rectangle(129,90, 62,62),new Rectangle(   570, 122, 62, 62))
        };

        /// <summary>
        /// Center of each button in cursor coordinates, in the same order as buttonRect; the
        /// constructor assigns it to buttonCenter.
        /// </summary>
        private PointF[] buttonCenterLeft = new PointF[]
        {
            new PointF( 67f,159f),
            new PointF( 30f,121f),
            new PointF( 30f, 69f),
            new PointF( 69f, 30f),
            new PointF(120f, 29f),
            new PointF(160f, 66f),
            new PointF(159f,123f)
        };
        #endregion Fields

        #region Constructors (1)
        /// <param name="id">A Value that specifies the identifier of the multi-touch input.</param>
        internal TouchCursor(int id)
            : base(id, ShowButtons.All, true)
        {
            cursorWidth = 191;
            cursorHeight = 191;
            cursorCenterX = 95;
            cursorCenterY = 95;
            // Allocated once and redrawn in place by each DrawCursor call.
            cursorImage = new Bitmap(cursorWidth, cursorHeight);
            cursorRectangle = new Rectangle(0, 0, cursorWidth, cursorHeight);
            buttonCenter = buttonCenterLeft;
            selectButtonCenter = new PointF(159f, 123f);
        }
        #endregion Constructors

        #region Methods (2)
        internal override void DrawCursor(IntPtr hWnd, Graphics graphics, bool drawBackground)
        {
            int sourcePixel = 0;

            // Only the Down and Out bits choose the frame column: neither bit, or Out alone,
            // leaves 0; Down gives 191; Down with Out gives 382.
            switch (CursorState & (CursorState.Down | CursorState.Out))
            {
                case CursorState.Down:
                    sourcePixel = cursorWidth;
                    break;
                case (CursorState.Down | CursorState.Out):
                    sourcePixel = cursorWidth * 2;
                    break;
            }

            Image image = UM.MultiTouchCursor;

            // Button 5 being on switches the sprite image and, further down, turns the scroll
            // highlight from orange to blue.
            if (buttonOn[5])
            {
                image = UM.MultiTouchCursorAlt;
            }

            using (Graphics g = System.Drawing.Graphics.FromImage(cursorImage))
            {
                // Clearing to transparent removes the previous frame from the reused bitmap.
                g.Clear(Color.Empty);
                g.DrawImage(image, new Rectangle(0, 0, cursorWidth, cursorHeight), new Rectangle(sourcePixel, 0, cursorWidth, cursorHeight), GraphicsUnit.Pixel);

                if ((CursorState & OblaLio.UserInterface.CursorState.Out) == 0)
                {
                    for (int i = 0; i < 7; i++)
                    {
                        if (buttonOn[i])
                        {
                            g.DrawImage(image, buttonRect[i].First, buttonRect[i].Second, GraphicsUnit.Pixel);
                        }
                    }
                }

                if (scroll)
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    Color highLight = buttonOn[5] ? Color.Blue : Color.Orange;
                    using (var fillBrush = new SolidBrush(Color.FromArgb(80, highLight)))
                    using (var outlinePen = new Pen(Color.FromArgb(90, highLight), 2f))
                    {
                        // With the constructor's centers this is (159, 123), so the radius-20
                        // ellipse box starts at (139, 103) and measures 40 by 40.
                        PointF center = buttonCenter[6];
                        int radius = 20;
                        g.FillEllipse(fillBrush, center.X - radius, center.Y - radius, radius * 2f, radius * 2f);
                        g.DrawEllipse(outlinePen, center.X - radius, center.Y - radius, radius * 2f, radius * 2f);
                    }
                }
            }

            UnsafeNativeMethods.Point ptSrc = new UnsafeNativeMethods.Point(0, 0);
            UnsafeNativeMethods.Point ptDest = new UnsafeNativeMethods.Point(cursorTopLeft.X, cursorTopLeft.Y);
            UnsafeNativeMethods.Size size = new UnsafeNativeMethods.Size(cursorWidth, cursorHeight);
            // Gets a screen DC, a memory DC and an HBITMAP of the finished image.
            // UpdateLayeredWindow then places the selected bitmap at cursorTopLeft, using the
            // bitmap's own alpha channel.
            IntPtr screenDC = UnsafeNativeMethods.GetDC(IntPtr.Zero);
            IntPtr bitmapDC = UnsafeNativeMethods.CreateCompatibleDC(screenDC);
            IntPtr bmp = cursorImage.GetHbitmap(Color.Empty);
            IntPtr oldObj = UnsafeNativeMethods.SelectObject(bitmapDC, bmp);

            UnsafeNativeMethods.BLENDFUNCTION blend = new UnsafeNativeMethods.BLENDFUNCTION();
            blend.BlendOp = UnsafeNativeMethods.AC_SRC_OVER;
            blend.BlendFlags = 0;
            blend.SourceConstantAlpha = 255;
            blend.AlphaFormat = UnsafeNativeMethods.AC_SRC_ALPHA;

            UnsafeNativeMethods.UpdateLayeredWindow(hWnd, screenDC, ref ptDest, ref size, bitmapDC, ref ptSrc, 0, ref blend, UnsafeNativeMethods.ULW_ALPHA);

            // Restores the old object before deleting the bitmap and DC and releasing the screen
            // DC; skipping any step leaks a GDI handle on every draw.
            UnsafeNativeMethods.SelectObject(bitmapDC, oldObj);
            UnsafeNativeMethods.DeleteObject(bmp);
            UnsafeNativeMethods.DeleteDC(bitmapDC);
            UnsafeNativeMethods.ReleaseDC(IntPtr.Zero, screenDC);
        }
        #endregion Methods
    }
}
