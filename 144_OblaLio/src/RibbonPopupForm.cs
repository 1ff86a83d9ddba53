/*
 * Draws a borderless popup shaped like a speech balloon: a box with rounded corners that holds a
 * command's image, with a tapered tail pointing down at a source rectangle. ShowAnimated stores
 * the command, image and rectangle. SetupWindow then builds the balloon path and places the window
 * above the rectangle, and the window is shown without taking focus. One path is shared by the
 * window Region, the gradient fill in OnPaintBackground and the outline in OnPaint, so it is
 * rebuilt through SetupWindow whenever the image or rectangle changes. A fade animator, created
 * once, drives Opacity through its Step event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.Core;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Point = System.Drawing.Point;

namespace OblaLio
{
    public class RibbonPopupForm : Form
    {
        Rectangle sourceRect;
        UICommand command;
        Image image;

        /// <summary>
        /// Created on the first ShowAnimated call and reused afterwards; Dispose unsubscribes from
        /// it and stops it.
        /// </summary>
        FadeAnimator animator;

        /// <summary>
        /// margin is the smallest space kept around the image when the box shrinks and also the
        /// image's top offset; popupSpacing is the full tail height; arcRadius rounds the box
        /// corners.
        /// </summary>
        const int margin = 5;
        const int popupSpacing = 20;
        const int arcRadius = 4;

        Point center;

        readonly Font font;
        Color backgroundColor1;
        Color backgroundColor2;
        Color outlineColor;

        GraphicsPath path;

        IContainer components;

        /// <summary>
        /// The popup takes the ribbon panel's colours of the current style from the renderer's
        /// colour table, as the status balloon does: Fluent and Dark outline it with the border's
        /// end colour, the other styles with its start colour.
        /// </summary>
        public RibbonPopupForm(RibbonStyle style)
        {
            InitializeComponent();
            font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            backgroundColor1 = SystemColors.ControlLightLight;
            backgroundColor2 = SystemColors.Control;
            outlineColor = SystemColors.ControlDark;

            var renderer = DevComponents.DotNetBar.Rendering.GlobalManager.Renderer as DevComponents.DotNetBar.Rendering.Office2007Renderer;
            var colorTable = renderer?.ColorTable;
            if (colorTable == null)
                return;
            if (colorTable.RibbonControl.PanelTopBackground != null)
            {
                backgroundColor1 = colorTable.RibbonControl.PanelTopBackground.Start;
                backgroundColor2 = colorTable.RibbonControl.PanelTopBackground.End;
            }
            if (colorTable.RibbonControl.OuterBorder != null)
            {
                outlineColor = style == RibbonStyle.Fluent || style == RibbonStyle.Dark
                    ? colorTable.RibbonControl.OuterBorder.End
                    : colorTable.RibbonControl.OuterBorder.Start;
            }
        }

        /// <summary>
        /// Builds the balloon path from the image size and shrinks it by heightReduction pixels in
        /// three stages. First the box shrinks evenly in width and height until the margin around
        /// the image reaches the minimum; then the tail shrinks down to 2 pixels; then the box
        /// height alone shrinks down to 2 pixels. Example with a 16 by 16 image and a reduction of
        /// 30: the box starts at 32 by 32 and loses 6 to 26 by 26, the tail loses 18 to 2 by 2, and
        /// the box height loses the last 6 to 20. Requires image to be set.
        /// </summary>
        GraphicsPath CalculateGraphicsPath(Rectangle buttonRect, int heightReduction)
        {
            while (true)
            {
                // upper rectangle is twice the image size
                var upperRect = new Rectangle(0, 0, image.Width * 2, image.Height * 2);

                // this is how we reduce the size.  This reduces the upper rectangle size
                if (heightReduction > 0)
                {
                    // calculate the current margin
                    var currentMargin = (upperRect.Width - image.Width) / 2;

                    // calculate the width that can be reduced without the margin going below the minimum
                    var availableWidthReduction = 2 * (currentMargin - margin);

                    // calculate the smaller of the available reduction or the requested reduction
                    var smallerReduction = Math.Min(availableWidthReduction, heightReduction);

                    // modify the suppled heightReduction
                    heightReduction -= smallerReduction;

                    // build the new, smaller upper rectangle
                    upperRect = new Rectangle(0, 0, upperRect.Width - smallerReduction, upperRect.Height - smallerReduction);
                }

                // Unreduced, the tail is as wide as the image and popupSpacing tall; with a
                // 16-pixel image and no reduction, the whole path bounds come to 32 by 52.
                var lowerRect = new Rectangle(0, 0, image.Width, popupSpacing);

                // now, reduce the lower part of the rectangle
                if (heightReduction > 0)
                {
                    // calculate the smaller of any remaining height or the maximum reduction
                    var smallerReduction = Math.Min(lowerRect.Height - 2, heightReduction);

                    // adjust the supplied heightReduction
                    heightReduction -= smallerReduction;

                    // adjust the size
                    lowerRect.Height -= smallerReduction;
                    lowerRect.Width = lowerRect.Height;
                }

                // now, reduce the upper part of the rectangle
                if (heightReduction > 0)
                {
                    // calculate the smaller of any remaining height or the maximum reduction
                    var smallerReduction = Math.Min(upperRect.Height - 2, heightReduction);

                    // adjust the supplied heightReduction
                    heightReduction -= smallerReduction;

                    // adjust the size
                    upperRect.Height -= smallerReduction;
                }

                // position the lower part of the rectangle at the bottom of the upper part of the rectnagle
                lowerRect.X = upperRect.X + ((upperRect.Width - lowerRect.Width) / 2);
                // The tail hangs centred from the box's bottom edge; with widths of 32 and 16 it
                // starts at X 8.
                lowerRect.Y = upperRect.Y + upperRect.Height;


                var upperPoints = GetRectangleCorners(upperRect);
                var lowerPoints = GetRectangleCorners(lowerRect);

                // Corner arrays are ordered top-left, top-right, bottom-right, bottom-left, and
                // the figure is traced clockwise from the top edge. Each arc's box is one diameter
                // wide and tall, and angles run clockwise from the positive X axis, so 270 to 360
                // is the top-right corner.
                var rectPath = new GraphicsPath();

                const int diameter = arcRadius * 2;

                // top
                rectPath.AddLine(OffsetPointX(upperPoints[0], arcRadius), OffsetPointX(upperPoints[1], -arcRadius));
                rectPath.AddArc(upperPoints[1].X - diameter, upperPoints[1].Y, diameter, diameter, 270F, 90F);

                // right
                rectPath.AddLine(OffsetPointY(upperPoints[1], arcRadius), OffsetPointY(upperPoints[2], -arcRadius));
                rectPath.AddArc(upperPoints[2].X - diameter, upperPoints[2].Y - diameter, diameter, diameter, 0F, 90F);

                // bottom
                rectPath.AddLine(OffsetPointX(upperPoints[2], -arcRadius), lowerPoints[1]);

                // middle
                var middlePoint = new Point((lowerPoints[2].X + lowerPoints[3].X) / 2, lowerPoints[2].Y);
                rectPath.AddLine(lowerPoints[1], middlePoint);
                rectPath.AddLine(middlePoint, lowerPoints[0]);

                // continue bottom
                rectPath.AddLine(lowerPoints[0], OffsetPointX(upperPoints[3], arcRadius));

                // left
                rectPath.AddArc(upperPoints[3].X, upperPoints[3].Y - diameter, diameter, diameter, 90F, 90F);
                rectPath.AddLine(OffsetPointY(upperPoints[3], -arcRadius), OffsetPointY(upperPoints[0], arcRadius));
                rectPath.AddArc(upperPoints[0].X, upperPoints[0].Y, diameter, diameter, 180F, 90F);

                rectPath.CloseFigure();
                return rectPath;
            }
        }

        Point OffsetPointX(Point point, int offset)
        {
            return new Point(point.X + offset, point.Y);
        }

        Point OffsetPointY(Point point, int offset)
        {
            return new Point(point.X, point.Y + offset);
        }

        Point[] GetRectangleCorners(Rectangle rect)
        {
            while (true)
            {
                return new[]
                {
                    new Point(rect.Left, rect.Top),
                    new Point(rect.Right, rect.Top),
                    new Point(rect.Right, rect.Bottom),
                    new Point(rect.Left, rect.Bottom)
                };
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // The 2-pixel pen is centred on the path, so part of the stroke falls outside the
            // window region built from that same path.
            using (Pen outlinePen = new Pen(outlineColor, 2F))
                e.Graphics.DrawPath(outlinePen, path);

            // The image is drawn margin pixels below the top and centred horizontally on the
            // middle of the path bounds.
            if (image != null)
                e.Graphics.DrawImage(image, center.X - (image.Width / 2), margin);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle bounds = GetPathBounds(path);
            // The gradient runs vertically, from backgroundColor1 at the top of the balloon to
            // backgroundColor2 at the tip of its tail.
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, bounds.Height), backgroundColor1, backgroundColor2))
            {
                e.Graphics.FillPath(brush, path);
            }
        }

        public virtual void ShowAnimated(IWin32Window owner, UICommand command, Image image, Rectangle sourceRect)
        {
            while (true)
            {
                this.command = command;
                this.image = image;
                this.sourceRect = sourceRect;
                SetupWindow();

                // The Step handler is subscribed only when the animator is first made, so repeated
                // calls do not stack handlers.
                if (animator == null)
                {
                    animator = new FadeAnimator(100);
                    animator.Step += animatorStep;
                }

                Show(owner);
                return;
            }
        }

        static Rectangle GetPathBounds(GraphicsPath path)
        {
            while (true)
            {
                RectangleF r = path.GetBounds();
                return new Rectangle((int)r.X, (int)r.Y, (int)r.Width, (int)r.Height);
            }
        }

        void SetupWindow()
        {
            while (true)
            {
                path = CalculateGraphicsPath(sourceRect, 0);
                var bounds = GetPathBounds(path);
                // The X offset centres the balloon over the source rectangle, and Y puts the tail
                // tip on its top edge; for a source 20 wide and bounds 32 wide, X is the source X
                // minus 6.
                var location = new Point(sourceRect.X - (bounds.Width - sourceRect.Width) / 2, sourceRect.Y - bounds.Height);
                // When the top would land above Y 0, the path is rebuilt, shrunk by exactly the
                // overflow. A source at Y 30 with bounds 52 tall gives -22; with a 16-pixel image
                // the rebuilt path is 26 wide and 30 tall, so Y becomes 0. If the overflow exceeds
                // what the three stages can remove, Y stays negative.
                if (location.Y < 0)
                {
                    path = CalculateGraphicsPath(sourceRect, -location.Y);
                    bounds = GetPathBounds(path);
                    location = new Point(sourceRect.X - (bounds.Width - sourceRect.Width) / 2, sourceRect.Y - bounds.Height);
                }

                Location = location;
                // Only location and region change here; the form keeps its size, and the region
                // clips it to the balloon.
                Region = new System.Drawing.Region(path);
                center = new Point(bounds.Width / 2, bounds.Height / 2);
                return;
            }
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        void animatorStep(object sender, AnimatorEventArgs<short> e)
        {
            // Opacity follows the animator's ratio on every step.
            Opacity = e.Ratio;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (animator != null)
                {
                    animator.Step -= animatorStep;
                    animator.Stop();
                }
                // The constructor creates this font, so the form disposes it.
                font.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SetupWindow does not resize the form, so the balloon shows only where it lies inside the
        /// client area set here.
        /// </summary>
        void InitializeComponent()
        {
            while (true)
            {
                this.SuspendLayout();
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.BackColor = System.Drawing.SystemColors.Control;
                this.ClientSize = new System.Drawing.Size(300, 300);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.Name = "RadialMenuForm";
                this.ShowIcon = false;
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                this.Text = "RadialMenu";
                this.ResumeLayout(false);
                return;
            }
        }
    }
}
