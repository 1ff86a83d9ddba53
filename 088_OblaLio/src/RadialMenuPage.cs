/*
 * Draws a ring of command sectors as a borderless, non-activating layered window and turns mouse
 * input over it into sector and centre clicks. Each time the menu is shown, the ring geometry is
 * rebuilt from the current radius: one clipped path and one label anchor per command. Every
 * repaint renders the whole ring into a premultiplied ARGB bitmap and pushes it to the screen with
 * UpdateLayeredWindow, and a fade animator can vary the overall alpha. Mouse moves update the
 * single highlighted sector index that the drawing code reads, and subclasses react through the
 * virtual hook methods, as SimpleRadialMenuPage does by executing the clicked command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using OblaLio.Win32;
using HorizontalAlign = System.Drawing.StringAlignment;
using VerticalAlign = System.Drawing.StringAlignment;
using System.Drawing.Text;

namespace OblaLio
{
    public class RadialMenuPage : Form, IRadialMenuPage
    {
        /// <summary>
        /// These are the Win32 values of WM_MOUSEACTIVATE, MA_NOACTIVATE and WS_EX_LAYERED;
        /// together with ShowWithoutActivation they keep the menu from taking focus from the window
        /// under it.
        /// </summary>
        private const int WM_MOUSEACTIVATE = 33;
        private const int MA_NOACTIVATE = 3;
        private const int WS_EX_LAYERED = 524288;

        /// <summary>
        /// In touch mode the size is fixed, otherwise it is half the configured diameter; a
        /// diameter of 300 gives an outer radius of 150 and, below, an inner radius of 50, so the
        /// hole is always a third of the ring outside touch mode.
        /// </summary>
        private int OuterRadius
        {
            get
            {
                if (RadialMenuManager.Instance.IsTouchActive)
                    return 165;
                else
                    return UserSettings.Default.RadialMenuSettings.Diameter / 2;
            }
        }

        private  int InnerRadius
        {
            get
            {
                if (RadialMenuManager.Instance.IsTouchActive)
                    return 90;
                else
                    return UserSettings.Default.RadialMenuSettings.Diameter / 6;
            }
        }

        private bool mouseDown;
        /// <summary>
        /// Index into commands of the sector under the mouse, or -1 when the mouse is over the
        /// centre, outside the ring or has left the form.
        /// </summary>
        private int highlightedSector = -1;

        private readonly IList<UICommand> commands;
        private readonly bool useShortText;
        /// <summary>
        /// Parallel lists filled by InitializeGraphics: entry i holds the sector outline and label
        /// anchor for commands[i], so both must be rebuilt together whenever the radius or the
        /// command count changes.
        /// </summary>
        private readonly IList<GraphicsPath> graphicsPaths = new List<GraphicsPath>();
        private readonly IList<Point> textLocations = new List<Point>();

        /// <summary>
        /// The ellipse used for the form's Region; it is kept so it can be disposed when the
        /// geometry is rebuilt.
        /// </summary>
        private GraphicsPath currentClipPath;
        private Point center;
        private Circle innerCircle;
        private Circle outerCircle;
        private readonly double rotation;
        private Font font;
        private Color bg1;
        private Color bg2;
        private Color orange1;
        private Color orange2;

        private FadeAnimator animator;
        /// <summary>
        /// True only while a left press that began inside the centre circle is still held; a centre
        /// click needs both the press and the release there.
        /// </summary>
        private bool centerDown;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The rotation is fixed here from the command count, but the geometry depends on the live
        /// radius, so ShowAnimated rebuilds it before each show.
        /// </summary>
        public RadialMenuPage(IList<UICommand> commands, bool useShortText = false)
        {
            InitializeComponent();
            this.commands = commands;
            this.useShortText = useShortText;

            rotation = CalculateRotation(commands.Count);
            InitializeGraphics();
            // SetHandlers is virtual and runs from the base constructor, so an override executes
            // before the derived class's own constructor body.
            SetHandlers(true);
        }

        private static double CalculateRotation(int count)
        {
            if (count == 0)
                return 0;

            // Turns the ring so that the last sector is centred at the top. For 4 commands:
            // -(90° - 45°) = -45°, so sector 0 spans -45°..45°, centred on the right, and the
            // pick box's Full and Partial sectors lie right and left, as their drag directions.
            return -((Math.PI/2) - Math.PI*(1.0/count));
        }

        /// <summary>
        /// Hook for subclasses to attach (true, from the constructor) or detach (false, from
        /// Dispose) their event handlers.
        /// </summary>
        protected virtual void SetHandlers(bool add)
        {
        }

        /// <summary>
        /// Rebuilds the font, colours, circles, sector paths and window region from the current
        /// radii, disposing the paths and region path it made before.
        /// </summary>
        private void InitializeGraphics()
        {
            if (font != null)
                font.Dispose();
            font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);

            UpdateColors();

            int radius = OuterRadius;
            int radiusInner = InnerRadius;

            // The form is a square of side 2*radius with its origin at the top-left, so the ring's
            // centre sits at (radius, radius) in client coordinates.
            center = new Point(radius, radius);
            outerCircle = new Circle(PointToPoint3D(center), Direction.DirX, Direction.DirY, radius);
            innerCircle = new Circle(PointToPoint3D(center), Direction.DirX, Direction.DirY, radiusInner);

            foreach (GraphicsPath graphicsPath in graphicsPaths)
            {
                graphicsPath.Dispose();
            }

            graphicsPaths.Clear();
            textLocations.Clear();

            for (int i = 0; i < commands.Count; i++)
            {
                // Sectors are equal slices; with 4 commands each spans 90 degrees, and after the
                // -45 degree rotation sector 0 covers -45 to 45 degrees. Angles run clockwise
                // because screen y grows downward.
                double angle = 360/(double) commands.Count;

                double startAngle = i*angle;
                double endAngle = (i + 1)*angle;

                double rotationDegreees = AngleHelper.ToDegrees(rotation);
                startAngle += rotationDegreees;
                endAngle += rotationDegreees;

                Point textLocation;
                GraphicsPath graphicsPath = CreatePathForSector(outerCircle, innerCircle, startAngle, endAngle, out textLocation);

                graphicsPaths.Add(graphicsPath);
                textLocations.Add(textLocation);
            }

            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(0, 0, radius*2, radius*2);
            // Clipping the window to the outer circle makes the corners of the square form outside
            // the ring; the old clip path is disposed only after the new Region has been built.
            this.Region = new System.Drawing.Region(path);
            if (currentClipPath != null)
                currentClipPath.Dispose();
            currentClipPath = path;
            
        }

        /// <summary>
        /// Picks the highlight and background colours either from the fixed minimal palette or from
        /// the global renderer's Office 2007 colour table; it runs again before every repaint, so a
        /// theme change shows on the next frame.
        /// </summary>
        private void UpdateColors()
        {
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                orange1 = MinimalColors.RadialMenuHighlight1;
                orange2 = MinimalColors.RadialMenuHighlight2;
                bg1 = MinimalColors.RadialMenuBg1;
                bg2 = MinimalColors.RadialMenuBg2;

                return;
            }
            Office2007ColorTable colorTable = ((Office2007Renderer) GlobalManager.Renderer).ColorTable;
            Office2007ButtonItemColorTable buttonColors = colorTable.ButtonItemColors[Enum.GetName(typeof (eButtonColor), eButtonColor.Orange)];
            // The cast to object forces a plain reference test against null, bypassing any
            // overloaded equality operator on the colour-blend type.
            if ((object) buttonColors.Checked.BottomBackground == null) {
                orange1 = Color.FromArgb(254, 199, 120);
                orange2 = Color.FromArgb(254, 199, 120);
            } else {
                orange1 = buttonColors.Checked.BottomBackground.Start;
                orange2 = buttonColors.Checked.BottomBackground.End;
            }
            // The ribbon title background is used when present and the top background otherwise;
            // End and Start are swapped between bg1 and bg2, and an empty bg1 falls back to bg2.
            bg1 = (object) colorTable.RibbonBar.Default.TitleBackground != null ? colorTable.RibbonBar.Default.TitleBackground.End : colorTable.RibbonBar.Default.TopBackground.End;
            bg2 = (object) colorTable.RibbonBar.Default.TitleBackground != null ? colorTable.RibbonBar.Default.TitleBackground.Start : colorTable.RibbonBar.Default.TopBackground.Start;
            if (bg1.IsEmpty)
                bg1 = bg2;
        }

        protected IList<UICommand> Commands
        {
            get { return commands; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            int radius = OuterRadius;
            int radiusInner = InnerRadius;
            int diameter = radius*2;

            Width = diameter;
            Height = diameter;

            // While a fade is running the animator sets the alpha, so a full-opacity paint here
            // would cut the fade short.
            if (animator == null || !animator.IsAnimating)
            {
                UpdateWindow(255);
            }
        }

        /// <summary>
        /// The layered extended style is what lets UpdateWindow supply the window's pixels, with
        /// per-pixel alpha, through UpdateLayeredWindow instead of normal painting.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle = createParams.ExStyle | WS_EX_LAYERED;
                return createParams;
            }
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_MOUSEACTIVATE)
            {
                m.Result = (IntPtr) MA_NOACTIVATE; //clicks don't activate the form
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Maps the animator's ratio to a constant alpha; a ratio of 0.5 gives 127 because the cast
        /// truncates 127.5.
        /// </summary>
        private void animatorStep(object sender, AnimatorEventArgs<short> e)
        {
            UpdateWindow((int) (255*e.Ratio));
        }

        /// <summary>
        /// The location is the point the ring should be centred on in screen coordinates;
        /// subtracting the radius gives the top-left corner.
        /// </summary>
        public virtual void ShowAnimated(IWin32Window owner, Point location, bool animate)
        {
            int radius = OuterRadius;
            int radiusInner = InnerRadius;
            int diameter = radius*2;

            Width = diameter;
            Height = diameter;
            // The geometry is rebuilt on each show because the radius can change between calls,
            // for example when touch mode switches.
            InitializeGraphics();
            Location = new Point(location.X - radius, location.Y - radius);
            if (animate)
            {
                // The animator is created once and its Step handler attached once; Dispose
                // detaches it.
                if (animator == null)
                {
                    animator = new FadeAnimator((short) 100);
                    animator.Step += animatorStep;
                }

                animator.Animate();
                Reset();
            }
            Reset();
            UpdateWindow(255);
            Show(owner);
        }
        private void Reset()
        {
            centerDown = false;
        }

        public Form Form
        {
            get { return this; }
        }

        /// <summary>
        /// Renders the ring into a 32-bit premultiplied bitmap, selects it into a memory DC
        /// compatible with the screen and hands it to UpdateLayeredWindow, which places and sizes
        /// the window and blends it with the given constant alpha on top of each pixel's own alpha.
        /// </summary>
        private void UpdateWindow(int alpha)
        {
            UpdateColors();
            IntPtr screenDc = UnsafeNativeMethods.GetDC(IntPtr.Zero);
            IntPtr memDc = UnsafeNativeMethods.CreateCompatibleDC(screenDc);

            IntPtr hBitmap;
            using (Bitmap bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppPArgb))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                DrawButtons(g);
                // The transparent background colour keeps the alpha channel in the GDI bitmap,
                // which ULW_ALPHA with AC_SRC_ALPHA needs.
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
            }
            IntPtr hOldBitmap = UnsafeNativeMethods.SelectObject(memDc, hBitmap);

            UnsafeNativeMethods.BLENDFUNCTION blend = new UnsafeNativeMethods.BLENDFUNCTION();
            blend.BlendOp = UnsafeNativeMethods.AC_SRC_OVER;
            blend.BlendFlags = 0;
            blend.SourceConstantAlpha = (byte) alpha;
            blend.AlphaFormat = UnsafeNativeMethods.AC_SRC_ALPHA;

            UnsafeNativeMethods.Point sourceLocation = new UnsafeNativeMethods.Point(0, 0);
            UnsafeNativeMethods.Point topLoc = new UnsafeNativeMethods.Point(Location.X, Location.Y);
            UnsafeNativeMethods.Size size = new UnsafeNativeMethods.Size(Width, Height);

            UnsafeNativeMethods.UpdateLayeredWindow(Handle, screenDc, ref topLoc, ref size, memDc, ref sourceLocation, 0, ref blend, UnsafeNativeMethods.ULW_ALPHA);

            // The previous bitmap is selected back before the new one is deleted, because a bitmap
            // still selected into a DC should not be deleted; both DCs are then released.
            UnsafeNativeMethods.SelectObject(memDc, hOldBitmap);
            UnsafeNativeMethods.DeleteObject(hBitmap);
            UnsafeNativeMethods.DeleteDC(memDc);

            UnsafeNativeMethods.ReleaseDC(IntPtr.Zero, screenDc);
        }

        /// <summary>
        /// Paints every sector in command order: a radial gradient fill clipped to the sector, a
        /// gradient outline, then the image and label centred on the sector's anchor. The
        /// highlighted sector and checked commands get highlight colours.
        /// </summary>
        private void DrawButtons(Graphics graphics)
        {
            var IsTouchActive = RadialMenuManager.Instance.IsTouchActive;
            for (int i = 0; i < commands.Count; i++)
            {
                GraphicsPath graphicsPath = graphicsPaths[i];
                Point textLocation = textLocations[i];

                graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                Color textColor;
                if (MinimalHelper.Instance.IsMinimalSr)
                    textColor = commands[i].Enabled ? MinimalColors.RadialMenuText : MinimalColors.RadialMenuDisabledText;
                else
                    textColor = commands[i].Enabled ? Color.Black : Color.FromArgb(150, Color.Gray);

                // The brushes are built on the full disc rather than the sector, so the gradient
                // runs from the ring's centre to its rim the same way in every sector.
                GraphicsPath outerPath = new GraphicsPath();
                outerPath.AddEllipse(0, 0, (int)outerCircle.Radius * 2, (int)outerCircle.Radius * 2);
                Color innerColor;
                Color outerColor;
                if (IsTouchActive)
                    GetTouchButtonColors(commands[i], highlightedSector == i, bg1, bg2, orange1, orange2, out innerColor, out outerColor);
                else
                    GetButtonColors(commands[i], highlightedSector == i, bg1, bg2, orange1, orange2, out innerColor, out outerColor);

                // This nearly transparent fill gives every pixel of the disc, the centre hole
                // included, a non-zero alpha; in a per-pixel-alpha layered window, pixels with
                // zero alpha receive no mouse input.
                using (Brush fill  = new SolidBrush(Color.FromArgb(10,Color.White)))
                    graphics.FillEllipse(fill, 0, 0, Width, Height);
                using (PathGradientBrush gbrush = new PathGradientBrush(outerPath))
                {
                    gbrush.CenterColor = innerColor;
                    gbrush.SurroundColors = new[] { outerColor };
                    graphics.FillPath(gbrush, graphicsPath);
                }
                using (PathGradientBrush edgeGradient = new PathGradientBrush(outerPath))
                {
                    if (MinimalHelper.Instance.IsMinimalSr)
                    {
                        edgeGradient.CenterColor = MinimalColors.RadialMenuCenter;
                        edgeGradient.SurroundColors = new[] { MinimalColors.RadialMenuSurroundColor };
                    }
                    else
                    {
                        edgeGradient.CenterColor = Color.FromArgb(80, Color.Black);
                        edgeGradient.SurroundColors = new[] { Color.FromArgb(15, Color.Black) };
                    }
                    using (Pen pen = new Pen(edgeGradient))
                        graphics.DrawPath(pen, graphicsPath);
                }
                outerPath.Dispose();

                SizeF textSize = graphics.MeasureString(GetText(commands[i]), font);

                // The large image is preferred, and the normal image is used when there is no
                // large one.
                Image commandImage = commands[i].LargeImage ?? commands[i].Image;
                int spacing = 3;
                Point textOrigin;
                if (commandImage != null)
                {
                    // The image and label are stacked as one block centred on the anchor; a
                    // 32-pixel image with 13-pixel text and spacing 3 gives a block 48 tall, so
                    // the image top is 24 above the anchor and the text starts 35 below that.
                    int height = commandImage.Height + (int)textSize.Height + spacing;
                    Point imageOrigin = new Point(textLocation.X - (commandImage.Width / 2), textLocation.Y - (height / 2));
                    if (!commands[i].Enabled)
                    {
                        // Each output colour channel takes the same weighted sum of the input red,
                        // green and blue, which turns the image grey; the fourth row halves alpha
                        // and the last row adds a constant to each colour channel.
                        float[][] colorMatrixElements = {
                                                            new[] {0.2125F, 0.2125F, 0.2125F,  0.0F, 0.0F},
                                                            new[] {0.5f, 0.5f, 0.5f, 0.0F, 0.0F},
                                                            new[] {0.0361F, 0.0361F, 0.0361F, 0.0F, 0.0F},
                                                            new[] {0.0F, 0.0F, 0.0F, 0.5F, 0.0F},
                                                            new[] {0.2F,  0.2F,  0.2F,  0.0F, 1.0F}
                                                        };
                        ColorMatrix colorMatrix = new ColorMatrix(colorMatrixElements);
                        ImageAttributes attributes = new ImageAttributes();
                        attributes.SetColorMatrix(colorMatrix);

                        Rectangle destinationRect = new Rectangle(imageOrigin, commandImage.Size);
                        graphics.DrawImage(commandImage, destinationRect, 0, 0, commandImage.Width, commandImage.Height, GraphicsUnit.Pixel, attributes);
                        attributes.Dispose();
                    }
                    else
                        graphics.DrawImage(commandImage, imageOrigin);
                    textOrigin = new Point(textLocation.X - ((int)textSize.Width / 2), imageOrigin.Y + commandImage.Height + 3);
                }
                else
                {
                    // Without an image only the label is drawn, centred on the anchor both ways.
                    textOrigin = new Point(textLocation.X - ((int)textSize.Width / 2), textLocation.Y - ((int)textSize.Height / 2));
                }

                if(IsTouchActive)
                {
                    var color = textColor;
                    DrawText(graphics, GetText(commands[i]), textOrigin, color);
                }

                else
                    DrawText(graphics, GetText(commands[i]), textOrigin, textColor);
            }
        }

        /// <summary>
        /// The short text is used only when this page was built with useShortText and the command
        /// has a non-empty short text; in every other case the full text is returned.
        /// </summary>
        private string GetText(UICommand command)
        {
            if (!useShortText || string.IsNullOrEmpty(command.ShortText))
                return command.Text;

            return command.ShortText;
        }

        /// <summary>
        /// Touch mode uses one fixed, fully opaque highlight colour for enabled commands that are
        /// highlighted or checked, and the normal colours for everything else.
        /// </summary>
        private static void GetTouchButtonColors(UICommand command, bool isHighlighted, Color bg1, Color bg2, Color orange1, Color orange2, out Color innerColor, out Color outerColor)
        {
            var highLightColor = Color.FromArgb(252, 176, 64);
            if (command.Enabled && (isHighlighted || command.Checked))
            {
                innerColor = Color.FromArgb(255, highLightColor);
                outerColor = Color.FromArgb(255,highLightColor);
            }
            else
                GetButtonColors(command, isHighlighted, bg1, bg2, orange1, orange2, out innerColor, out outerColor);
        }

        /// <summary>
        /// Active colours start from the two orange shades: the inner colour is darkened by 0.25
        /// and the outer by 0.05, and both gain 0.10 saturation. Hovering adds 0.10 to both light
        /// and saturation, so a highlighted sector's inner colour ends up net 0.15 darker and 0.20
        /// more saturated, at alpha 200.
        /// </summary>
        private static void GetButtonColors(UICommand command, bool isHighlighted, Color bg1, Color bg2, Color orange1, Color orange2, out Color innerColor, out Color outerColor)
        {
            if (command.Enabled && (isHighlighted || command.Checked))
            {
                float innerLight = -0.25F;
                float outerLight = -0.05F;
                float saturation = 0.10F;
                float extraInnerLight = isHighlighted ? 0.10F : 0.00F;
                float extraOuterLight = isHighlighted ? 0.10F : 0.00F;

                ColorHls innerHsl = new ColorHls(orange1);
                innerHsl.Light += innerLight + extraInnerLight;
                innerHsl.Saturation += saturation + extraInnerLight;
                innerColor = Color.FromArgb(200, innerHsl.Color);

                ColorHls outerHsl = new ColorHls(orange2);
                outerHsl.Light += outerLight + extraOuterLight;
                outerHsl.Saturation += saturation + extraInnerLight;
                outerColor = Color.FromArgb(200, outerHsl.Color);
            }
            else
            {
                // Inactive, disabled or unhovered unchecked sectors use an opaque centre 0.3
                // darker than bg1 and a rim of bg2 at alpha 180.
                ColorHls hslBg1 = new ColorHls(bg1);
                hslBg1.Light -= 0.3f;

                innerColor = Color.FromArgb(255, hslBg1.Color);
                outerColor = Color.FromArgb(180, bg2);
            }
        }

        /// <summary>
        /// Fills the text as a path outline at em size 12 in pixel units; only the font's family is
        /// taken from the font field, not its size.
        /// </summary>
        private void DrawText(Graphics graphics, string text, Point origin, Color color)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddString(text, font.FontFamily, (int)FontStyle.Regular, 12, origin, System.Drawing.StringFormat.GenericDefault);

                using (Brush textBrush = new SolidBrush(color))
                {
                    graphics.FillPath(textBrush, path);
                }
            }
        }

        /// <summary>
        /// Builds one ring sector: the outer arc from start to end angle, a line inward, the inner
        /// arc back the other way, and a line outward. The label anchor is 55 percent of the way
        /// from the outer rim to the inner circle at the sector's middle angle, so radii 150 and 50
        /// put it 95 pixels from the centre.
        /// </summary>
        private GraphicsPath CreatePathForSector(Circle outerCircle, Circle innerCircle, double startAngle, double endAngle, out Point textLocation)
        {
            // The offset is in degrees and is applied inward from each edge, positive at the start
            // and negative at the end, when finding where the radial edges meet the inner circle.
            double angleOffset = 1.5f;

            Point outerStartPoint, innerStartPoint;
            GetPointsOnCircles(outerCircle, innerCircle, startAngle, angleOffset, out outerStartPoint, out innerStartPoint);

            Point outerEndPoint, innerEndPoint;
            GetPointsOnCircles(outerCircle, innerCircle, endAngle, -angleOffset, out outerEndPoint, out innerEndPoint);

            int radius = (int)outerCircle.Radius;
            int radiusInner = (int) innerCircle.Radius;

            GraphicsPath path = new GraphicsPath();
            path.AddArc(0, 0, radius*2, radius*2, (float) startAngle, (float) (endAngle - startAngle));
            path.AddLine(outerEndPoint, innerEndPoint);
            path.AddArc(radius - radiusInner, radius - radiusInner, radiusInner*2, radiusInner*2, (float) endAngle, -(float) (endAngle - startAngle));
            path.AddLine(innerStartPoint, outerStartPoint);

            Point3D outerPoint = PointToPoint3D(GetPointOnCircle(outerCircle, 0.5*(startAngle + endAngle)));
            Point3D innerPoint = innerCircle.ProjectPoint(outerPoint).Point;
            LineSegment line = new LineSegment(outerPoint, innerPoint);
            textLocation = Point3DToPoint(line.EvalProportion(0.55).Point);

            return path;
        }

        /// <summary>
        /// Returns the point on the outer circle at the given angle and an inner point found where
        /// a line parallel to that angle's radius meets the inner circle, after moving along the
        /// outer circle by angleOffset degrees.
        /// </summary>
        private void GetPointsOnCircles (Circle outerCircle, Circle innerCircle, double angleDegrees, double angleOffset, out Point retOuterPoint, out Point retInnerPoint)
        {
            Point3D outerPoint = PointToPoint3D(GetPointOnCircle(outerCircle, angleDegrees));
            // The circles are concentric, so projecting the outer point onto the inner circle
            // lands on the same radius, and the line direction points straight toward the centre.
            Point3D innerPoint = innerCircle.ProjectPoint(outerPoint).Point;
            ILine line = new Line(outerPoint, (innerPoint - outerPoint).Direction);

            Point3D offsetOuterPoint = outerCircle.Evaluate(AngleHelper.ToRadians(angleDegrees + angleOffset)).Point;

            ICollection<ICurveCurveIntPoint> collectionIntPt = TrimHelper.IntersectCurves(new Line(offsetOuterPoint, line.Direction), innerCircle);

            Point3D retInner;
            // If the shifted line misses the inner circle, the shifted point's projection onto the
            // inner circle is used instead.
            if (collectionIntPt.Count == 0)
            {
                retInner = innerCircle.ProjectPoint(offsetOuterPoint).Point;
            }
            else
            {
                // With two hits the candidates are scored by their negated squared distance from
                // the shifted point, so a nearer hit scores higher.
                retInner = CollectionHelper.GetBestItem(collectionIntPt, testIntersection =>
                                                                -(offsetOuterPoint - testIntersection.Point).MagnitudeSquared).Point;
            }

            retOuterPoint = Point3DToPoint(outerPoint);
            retInnerPoint = Point3DToPoint(retInner);
        }

        private static Point GetPointOnCircle(Circle circle, double angleDegrees)
        {
            return Point3DToPoint(circle.Evaluate(AngleHelper.ToRadians(angleDegrees)).Point);
        }

        private static Point3D PointToPoint3D(Point point)
        {
            return new Point3D(point.X, point.Y, 0);
        }

        /// <summary>
        /// The int casts truncate toward zero, so sub-pixel positions snap toward the origin.
        /// </summary>
        private static Point Point3DToPoint(Point3D point)
        {
            return new Point((int) point.X, (int) point.Y);
        }

        /// <summary>
        /// The test includes the boundary: with inner radius 50 and centre (150,150), the point
        /// (150,190) gives 1600 &lt;= 2500 and counts as the centre. Screen coordinates must pass
        /// translateToClient as true.
        /// </summary>
        public bool IsPointInCenter(Point point, bool translateToClient)
        {
            if (translateToClient)
                point = PointToClient(point);
            var dimensionSquared = (PointToPoint3D(point) - innerCircle.Origin).MagnitudeSquared;
            return dimensionSquared <= innerCircle.Radius*innerCircle.Radius;
        }

        /// <summary>
        /// Passes the release on to the active view, converting the point from this form's client
        /// space to the view's client space through screen coordinates; it does nothing when there
        /// is no active window or view.
        /// </summary>
        protected void FakeoutViewMouseUp(MouseEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;
            GraphicsScene liveView = window.ActiveView;
            if (liveView == null)
                return;
            Point point1 = GetPointInView(liveView, e.Location);
            MouseEventArgs eventArgs = new MouseEventArgs(e.Button, e.Clicks, point1.X, point1.Y, e.Delta);
            liveView.FakeoutMouseUpForRadialMenu(eventArgs);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The centre flag is cleared on every press, whatever the button, so only a left press
            // inside the centre can set it.
            centerDown = false;
            if (e.Button != MouseButtons.Left)
                return;
            mouseDown = true;
            if(IsPointInCenter(e.Location, false))
                centerDown = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left)
                return;
            // A highlighted sector takes priority over the centre; a centre click needs the press
            // and the release both inside the centre.
            if (highlightedSector != -1)
                MenuSectorClicked(new RadialMenuSelectionEventArgs(e, highlightedSector));
            else if (centerDown && IsPointInCenter(e.Location, false))
                        MenuCenterClicked(new RadialMenuSelectionEventArgs(e, -1));
            // mouseDown is false when the left press did not start on this form, so the release is
            // handed to the view underneath.
            if (!mouseDown)
            {
                this.FakeoutViewMouseUp(e);
            }
            mouseDown = false;
            MenuMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // The highlight is cleared and repainted before the base handler and hook run, so the
            // ring never stays highlighted after the pointer leaves.
            highlightedSector = -1;
            UpdateWindow(255);
            base.OnMouseLeave(e);
            MenuMouseLeave(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            highlightedSector = -1;
            // Sectors are hit-tested in order and the first path containing the point wins; points
            // in the centre or outside the ring leave the index at -1.
            for (int i = 0; i < commands.Count; i++)
            {
                if (graphicsPaths[i].IsVisible(e.Location))
                {
                    highlightedSector = i;
                    break;
                }
            }
            if (animator == null || !animator.IsAnimating)
            {
                UpdateWindow(255);
            }
            // The hover hook runs on every move, also with -1 and also while a fade suppresses the
            // repaint.
            MenuSectorHover(new RadialMenuSelectionEventArgs(e, highlightedSector));
        }

        protected virtual void MenuCenterClicked(RadialMenuSelectionEventArgs args)
        {
            // Default action is to pop up the center radial menu
            RadialMenuManager.Instance.ShowRadialMenu(Cursor.Position, RadialMenuAction.CenterMenu);
        }

        protected virtual void MenuSectorClicked(RadialMenuSelectionEventArgs args)
        {
        }

        protected virtual void MenuSectorHover(RadialMenuSelectionEventArgs args)
        {
        }

        protected virtual void MenuMouseUp(MouseEventArgs e)
        {
        }

        protected virtual void MenuMouseLeave(EventArgs e)
        {
        }

        /// <summary>
        /// Converts from this form's client coordinates to the scene's client coordinates through
        /// the screen.
        /// </summary>
        protected Point GetPointInView(GraphicsScene scene, Point pointInForm)
        {
            Point point1 = this.PointToScreen(pointInForm);
            return scene.PointToClient(point1);
        }

        /// <summary>
        /// Stops and detaches the animator and lets subclasses detach their handlers before the
        /// base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (animator != null)
                {
                    animator.Step -= animatorStep;
                    animator.Stop();
                }
                SetHandlers(false);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Borderless, hidden from the taskbar and placed manually so that ShowAnimated can set the
        /// location; the 300 by 300 client size is replaced by the radius-based size in OnLoad and
        /// ShowAnimated.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RadialMenuForm
            // 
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
        }
        #region iRadialMenu Members

        /// <summary>
        /// The explicit interface members forward to the form's own Hide and Visible.
        /// </summary>
        void IRadialMenuPage.Hide()
        {
            this.Hide();
        }

        bool IRadialMenuPage.Visible
        {
            get { return this.Visible; }
        }

        #endregion
    }

    /// <summary>
    /// A mouse event that also carries the sector index; SectorIndex is -1 for the centre.
    /// </summary>
    public class RadialMenuSelectionEventArgs : MouseEventArgs
    {
        private readonly int sectorIndex;

        public RadialMenuSelectionEventArgs(MouseEventArgs mouseEventArgs, int sectorIndex) : base(mouseEventArgs.Button, mouseEventArgs.Clicks, mouseEventArgs.X, mouseEventArgs.Y, mouseEventArgs.Delta)
        {
            this.sectorIndex = sectorIndex;
        }

        public int SectorIndex
        {
            get { return sectorIndex; }
        }
    }

    /// <summary>
    /// The four split-view layouts, listed with short labels because useShortText is passed as
    /// true.
    /// </summary>
    public class SplitWindowRadialMenuPage : SimpleRadialMenuPage
    {
        public SplitWindowRadialMenuPage()
            : base(GetCommands(), true)
        {
        }

        private static IList<UICommand> GetCommands()
        {

            int index = 0;
            // The array order sets the sector order: index 0 is centred on the right and later ones
            // follow clockwise.
            UICommand[] commands = new UICommand[4];

            commands[index++] = UICommandManager.Instance.GetUICommand("SplitTwoViewVertical");
            commands[index++] = UICommandManager.Instance.GetUICommand("SplitFourView");
            commands[index++] = UICommandManager.Instance.GetUICommand("SplitTwoViewHorizontal");
            commands[index++] = UICommandManager.Instance.GetUICommand("SplitOneView");

            return commands;
        }
    }

    public class SimpleRadialMenuPage : RadialMenuPage
    {
        public SimpleRadialMenuPage(IList<UICommand> commands, bool useShortText = false) : base(commands, useShortText)
        {
        }

        /// <summary>
        /// The base class calls this only when a sector is highlighted, so the index is always
        /// valid here. The page is hidden rather than closed, so the same instance can be shown
        /// again.
        /// </summary>
        protected override void MenuSectorClicked(RadialMenuSelectionEventArgs e)
        {
            Commands[e.SectorIndex].OnExecute();
            Hide();
        }
    }
}
