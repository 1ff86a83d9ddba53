/*
 * A borderless form that never takes focus and slides or fades into view at the right edge or the
 * bottom of the active GraphicsWindow. Its shape comes from a polygon region and it is outlined
 * with a glow line. ShowAnimated lets subclasses fill the form through UpdateContents, works out
 * finalSize and finalLocation for the chosen Style, shows the form and then runs a show Animator
 * whose ratio goes from 0 to 1. HideAnimated runs a second animator and hides the form when the
 * ratio reaches 1. On each step, UpdateWindow sets the opacity, moves the form by the part not yet
 * shown and rebuilds the clip region from GetRegionPoints. Subclasses override PopulateContents,
 * UpdateContents, FinalSize, DefaultLeftPadding and Reduction.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using OblaLio.UserInterface;

using Application = OblaLio.Application;

namespace OblaLio
{
    internal class Flyout : Form
    {
        /// <summary>
        /// True until the first UpdateWindow, which sizes the form one pixel shorter; every later
        /// call uses the full height.
        /// </summary>
        private bool first = true;
        private Style style;
        /// <summary>
        /// Opacity of the fully shown form; fades scale from 0 up to this value.
        /// </summary>
        private const double defaultOpacity = 0.8;
        /// <summary>
        /// Path behind the current Region; it is disposed when a new one replaces it and in
        /// Dispose.
        /// </summary>
        private GraphicsPath outerClipPath;
        /// <summary>
        /// Clip path for the hosted control, used only in the BottomNotched style.
        /// </summary>
        private GraphicsPath controlClipPath;

        public enum AnimationStyle { Slide, Fade, None };
        private Animator<double> showAnimator;
        private Animator<double> hideAnimator;
        private AnimationStyle animationStyle;

        public enum Style { RightTab, BottomNotched, RightButtonPanel };

        public Flyout(Style style)
        {
            InitializeComponent();
            BackColor = MinimalColors.PanelBackground;
            AllowTransparency = true;
            this.style = style;
        }

        /// <summary>
        /// The constructor does not call this, so the owner must call it once to fill the form
        /// through PopulateContents.
        /// </summary>
        public void Initialize()
        {
            PopulateContents();
        }

        /// <summary>
        /// Left margin, in pixels, of the hosted control inside RightTab and BottomNotched flyouts.
        /// </summary>
        protected virtual int DefaultLeftPadding
        {
            get
            {
                return 25;
            }
        }

        /// <summary>
        /// Pixel inset from the top and bottom of the active window. It is also taken off the width
        /// unless a right offset is given.
        /// </summary>
        protected virtual int Reduction
        {
            get
            {
                return 8;
            }
        }

        protected virtual void PopulateContents()
        {
        }

        protected virtual void UpdateContents()
        {
        }

        /// <summary>
        /// The first Show raises Load. The form is placed fully shown here unless a show animation
        /// is already running.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            //if animator exists and is animating then don't update window
            if (!(showAnimator != null && showAnimator.IsAnimating))
            {
                UpdateWindow(1d, defaultOpacity);
            }
        }

        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Answers WM_MOUSEACTIVATE with MA_NOACTIVATE, so clicking the flyout does not activate it
        /// and focus stays in the owner window.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int MA_NOACTIVATE = 3;

            switch (m.Msg)
            {
                
                case 0x21: // WM_MOUSEACTIVATE
                    m.Result = (System.IntPtr)MA_NOACTIVATE;
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Leaving with the pointer starts a slide-out unless an animation is running or the style
        /// is RightButtonPanel; in those cases base.OnMouseLeave is not called either.
        /// </summary>
        protected override void OnMouseLeave(System.EventArgs e)
        {
            if (this.IsAnimating)
            {
                return;
            }
            if (style == Style.RightButtonPanel)
            {
                return;
            }
            HideAnimated(AnimationStyle.Slide);
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Does nothing if the form is already visible or animating, or if UpdateContents leaves it
        /// with no controls.
        /// </summary>
        public virtual void ShowAnimated(IWin32Window owner, AnimationStyle animationStyle, int rightOffset = 0)
        {

            // abort if controls are already showing and this method got called by a handler(it's possible)
            if (IsAnimating || Visible) return;

            UpdateContents();
            if (Controls.Count == 0)
            {
                return;
            }

            this.animationStyle = animationStyle;

            // All positions are worked out from the screen position of the active GraphicsWindow's
            // client top-left.
            var activeWindow = InteractionWindow.ActiveWindow as GraphicsWindow;
            var activeTopLeft = activeWindow.PointToScreen(Point.Empty);
            int startReduction = Reduction;


            // A positive rightOffset moves the flyout left by that many pixels and keeps its full
            // width instead of taking off Reduction.
            if (rightOffset > 0)
            {
                activeTopLeft.Offset((int)-rightOffset, 0);
                startReduction = 0;
            }


            switch (style)
            {
                case Style.RightTab:
                    int width = 250;
                    int reduction = MinimalHelper.Instance.IsMinimalSr ? 2 : Reduction;

                    // Example: with Reduction 8, the width is 250 - 8 = 242 and X is right edge -
                    // 250, so the flyout's right edge sits 8 px inside the window. A window 800
                    // high gives a height of 784 (796 in minimal mode).
                    finalSize = new Size(width - startReduction, activeWindow.Height - reduction * 2);
                    // Slide-in from immediately right of active window
                    finalLocation = new Point(activeTopLeft.X + activeWindow.Width - width, activeTopLeft.Y + reduction);

                    break;
                case Style.RightButtonPanel:
                    int panelWidth = 45;
                    finalSize = new Size(panelWidth - startReduction, activeWindow.Height - Reduction * 2);
                    // Slide-in from immediately right of active window
                    finalLocation = new Point(activeTopLeft.X + activeWindow.Width - panelWidth, activeTopLeft.Y + Reduction);
                    break;

                case Style.BottomNotched:
                    int defaultWidth = 400;
                    int defaultHeight = 200;
                    // Example: a window 1000 wide with the default 400 x 200 gives offsetX 300, so
                    // the flyout is centred and its bottom lines up with the window's bottom.
                    finalSize = this.FinalSize ?? new Size(defaultWidth, defaultHeight);
                    // Slide-in from bottom of active window
                    int offsetX = (activeWindow.Width / 2) - (finalSize.Width / 2);
                    finalLocation = new Point(activeTopLeft.X + offsetX, activeTopLeft.Y + activeWindow.Height - finalSize.Height);
                    break;
            }

            // The single hosted control is placed DefaultLeftPadding from the left and 20 from the
            // top, and fills the rest of finalSize.
            if (style != Style.RightButtonPanel)
            {
                var control = CurrentControl;

                if (control != null)
                {
                    control.Location = new Point(DefaultLeftPadding, 20);
                    control.Size = new Size(finalSize.Width - DefaultLeftPadding, finalSize.Height - 20);
                }
            }

            // Created on the first show and reused after that; Dispose detaches the Step handler.
            if (showAnimator == null)
            {
                var duration = style == Style.RightButtonPanel ? 10 : 25;
                showAnimator = new Animator<double>(0, 1, duration, 10, false);
                showAnimator.RatioType = AnimatorRatioType.Smooth;
                showAnimator.Step += animatorStepShow;
            }

            //we need to show window first so the whole client area is visible to hide it with region
            if (!Visible)
            {
                Show(owner);
            }

            // None skips the animator and jumps straight to the fully shown position and opacity.
            if (animationStyle == AnimationStyle.None)
            {
                UpdateWindow(1, defaultOpacity);
            }
            else
            {
                showAnimator.Animate();
            }
        }

        /// <summary>
        /// Always runs the hide animator. With AnimationStyle.None no step moves the window, but it
        /// is still hidden when the ratio reaches 1.
        /// </summary>
        public void HideAnimated(AnimationStyle animationStyle)
        {
            if (!this.Visible)
            {
                return;
            }

            this.animationStyle = animationStyle;

            if (hideAnimator == null)
            {
                hideAnimator = new Animator<double>(0, 1, 40, 20, false);
                hideAnimator.RatioType = AnimatorRatioType.Smooth;
                hideAnimator.Step += animatorStepHide;
            }

            hideAnimator.Animate();
        }

        private bool IsAnimating
        {
            get
            {
                return (showAnimator != null && showAnimator.IsAnimating) || (hideAnimator != null && hideAnimator.IsAnimating);
            }
        }

        /// <summary>
        /// Slide moves the window in at a fixed opacity; Fade keeps it at the final position and
        /// raises opacity from 0 to defaultOpacity; None does nothing per step.
        /// </summary>
        private void animatorStepShow(object sender, AnimatorEventArgs<double> e)
        {
            switch (animationStyle)
            {
                case AnimationStyle.Slide:
                    UpdateWindow(e.Ratio, defaultOpacity);
                    break;
                case AnimationStyle.Fade:
                    UpdateWindow(1, e.Ratio * defaultOpacity);
                    break;
            }
        }

        /// <summary>
        /// Slide moves the window out while fading it; Fade only fades. The form is hidden once the
        /// ratio equals 1 within Geometry.Accuracy tolerance.
        /// </summary>
        private void animatorStepHide(object sender, AnimatorEventArgs<double> e)
        {
            switch (animationStyle)
            {
                case AnimationStyle.Slide:
                    UpdateWindow(1 - e.Ratio, (1 - e.Ratio) * defaultOpacity);
                    break;
                case AnimationStyle.Fade:
                    UpdateWindow(1, (1 - e.Ratio) * defaultOpacity);
                    break;
            }

            if (Geometry.Accuracy.EqualDoubles(e.Ratio, 1))
            {
                Hide();
            }
        }

        /// <summary>
        /// Null means the default 400 x 200. Only the BottomNotched style reads it.
        /// </summary>
        protected virtual Size? FinalSize
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Moves the form away from finalLocation by the part not yet shown. Example: a RightTab
        /// width of 242 at ratio 0.25 puts the form (int)(242 * 0.75) = 181 px right of its final
        /// X.
        /// </summary>
        private void UpdateWindow(double animationRatio, double opacity)
        {         
            Opacity = opacity;

            switch (style)
            {
                case Style.RightTab:
                case Style.RightButtonPanel:
                    Location = new Point(finalLocation.X + (int)(finalSize.Width * (1d - animationRatio)), finalLocation.Y);
                    break;
                case Style.BottomNotched:
                    Location = new Point(finalLocation.X, finalLocation.Y + (int)(finalSize.Height * (1d - animationRatio)));
                    break;
            }

            //decrease height on first resize (make it resizable) to cause region clipping (this removes white bottom line)
            if (first)
            {
                Size = new Size(finalSize.Width, finalSize.Height - 1);
            }
            else
            {
                Size = new Size(finalSize.Width, finalSize.Height);
            }

            first = false;

            // The region is rebuilt on every step, because its polygon depends on the ratio.
            UpdateClipPath(animationRatio);
        }

        /// <summary>
        /// Draws the polyline six times, from a faint 10 px stroke to an almost opaque 1 px stroke,
        /// in one teal colour with rising alpha, which gives a glow. Every stroke but the 1 px one
        /// has round caps. The optional dark 10 px base layer is drawn first, without
        /// anti-aliasing.
        /// </summary>
        protected void DrawLineWithGlow(Graphics graphics, Point[] points, bool baseLayer = false)
        {
            Color col = Color.FromArgb(60, 200, 200);
            Color rgb5 = Color.FromArgb(5, col);
            Color rgb10 = Color.FromArgb(10, col);
            Color rgb20 = Color.FromArgb(20, col);
            Color rgb100 = Color.FromArgb(100, col);
            Color rgb200 = Color.FromArgb(200, col);

            graphics.SmoothingMode = SmoothingMode.None;
            LineCap lc = LineCap.Round;
            if (baseLayer)
            {
                using (Pen sb = new Pen(Color.FromArgb(100, 20, 20, 20), 10))
                {
                    graphics.DrawLines(sb, points);
                }
            }

            graphics.SmoothingMode = SmoothingMode.HighQuality;

            using (Pen p10 = new Pen(rgb5, 10))
            {
                p10.StartCap = lc;
                p10.EndCap = lc;
                graphics.DrawLines(p10, points);
            }

            using (Pen p8 = new Pen(rgb10, 8))
            {
                p8.StartCap = lc;
                p8.EndCap = lc;
                graphics.DrawLines(p8, points);
            }

            using (Pen p6 = new Pen(rgb20, 6))
            {
                p6.StartCap = lc;
                p6.EndCap = lc;
                graphics.DrawLines(p6, points);
            }

            using (Pen p4 = new Pen(rgb20, 4))
            {
                p4.StartCap = lc;
                p4.EndCap = lc;
                graphics.DrawLines(p4, points);
            }

            using (Pen p2 = new Pen(rgb100, 2))
            {
                p2.StartCap = lc;
                p2.EndCap = lc;
                graphics.DrawLines(p2, points);
            }

            using (Pen p1 = new Pen(rgb200, 1))
            {
                graphics.DrawLines(p1, points);
            }
        }

        /// <summary>
        /// RightButtonPanel flyouts get no outline. Other styles draw the fully shown profile,
        /// inset by 4 px except in minimal mode.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (style == Style.RightButtonPanel)
            {
                return;
            }

            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            var offset = MinimalHelper.Instance.IsMinimalSr ? 0 : 4;  // keeps glow border within region to avoid edge artefacts
            Point[] points = GetProfilePoints(1, offset);

            DrawLineWithGlow(e.Graphics, points, true);
        }

        /// <summary>
        /// RightTab gives the left edge with a notch 15 px deep, starting 140 px from each end and
        /// slanting over 30 px. Example: a height of 784 gives (0,0), (0,140), (15,170), (15,614),
        /// (0,644), (0,784). BottomNotched gives an open outline up the left side, along the top,
        /// down an 80 px diagonal cut at the top-right corner and down the right side. Its sides
        /// end at ratio × height.
        /// </summary>
        private Point[] GetProfilePoints(double animationRatio, int offset = 0)
        {
            switch (style)
            {
                case Style.RightTab:
                    int notchHeight = 140;
                    int notchWidth = 15;
                    return new[]
                    {
                        new Point(offset, 0),
                        new Point(offset, notchHeight),
                        new Point(notchWidth + offset, notchHeight + notchWidth * 2),
                        new Point(notchWidth + offset, finalSize.Height - notchHeight - notchWidth * 2),
                        new Point(offset, finalSize.Height - notchHeight),
                        new Point(offset, finalSize.Height),
                    };

                case Style.RightButtonPanel:
                    return new[]
                    {
                        new Point(0, 0),
                        new Point(0, finalSize.Height),
                    };

                case Style.BottomNotched:
                    int notchWidthRight = 80;
                    int y = (int)(animationRatio * finalSize.Height);
                    return new[]
                    {
                        new Point(offset, y - offset),
                        new Point(offset, offset),
                        new Point(finalSize.Width - notchWidthRight - offset, offset),
                        new Point(finalSize.Width - offset, notchWidthRight + offset),
                        new Point(finalSize.Width - offset, y - offset)
                    };
                default:
                    return null;
            }
        }

        /// <summary>
        /// The right-hand styles close the profile with a vertical edge at ratio × width. Because
        /// UpdateWindow moves the form right by the rest of the width, the visible strip always
        /// ends at the final right edge. These styles ignore offset.
        /// </summary>
        private Point[] GetRegionPoints(double animationRatio, int offset = 0)
        {
            switch (style)
            {
                case Style.RightTab:
                    int x = (int)(animationRatio * finalSize.Width);
                    var rightPoints = new[]
                    {
                        new Point(x, finalSize.Height),
                        new Point(x, 0),
                    };

                    return GetProfilePoints(animationRatio).Concat(rightPoints).ToArray();

                case Style.RightButtonPanel:
                    int x1 = (int)(animationRatio * finalSize.Width);
                    var rightPoints1 = new[]
                    {
                        new Point(x1, finalSize.Height),
                        new Point(x1, 0),
                    };

                    return GetProfilePoints(animationRatio).Concat(rightPoints1).ToArray();

                case Style.BottomNotched:
                    // AddPolygon closes the BottomNotched outline along the line at ratio ×
                    // height. The form is shifted down by the rest of the height, so that line
                    // stays at the final bottom.
                    return GetProfilePoints(animationRatio, offset);

                default:
                    return null;
            }
        }

        private void UpdateClipPath(double animationRatio)
        {
            var shapePath = new GraphicsPath();
            shapePath.AddPolygon(GetRegionPoints(animationRatio));
            // The new Region is set before the previous path is disposed and replaced.
            Region = new System.Drawing.Region(shapePath);

            if (outerClipPath != null)
            {
                outerClipPath.Dispose();
            }
            this.outerClipPath = shapePath;

            if (style == Style.BottomNotched)
            {
                if (controlClipPath != null)
                {
                    controlClipPath.Dispose();
                    controlClipPath = null;
                }

                var control = CurrentControl;
                if (control != null)
                {
                    // The control's clip uses the same polygon inset by 2 px.
                    controlClipPath = new GraphicsPath();
                    controlClipPath.AddPolygon(GetRegionPoints(animationRatio, 2));
                    control.Region = new System.Drawing.Region(controlClipPath);
                }
            }
        }

        /// <summary>
        /// Returns a control only when there is exactly one; the setter removes every existing
        /// control before adding the new one.
        /// </summary>
        protected Control CurrentControl
        {
            get
            {
                return Controls.Count == 1 ? Controls[0] : null;
            }

            set
            {
                Controls.Clear();
                Controls.Add(value);
            }
        }

        /// <summary>
        /// Handlers are detached and animators stopped before the paths are disposed, so no Step
        /// runs into a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (showAnimator != null)
                {
                    showAnimator.Step -= animatorStepShow;
                    showAnimator.Stop();
                }

                if (hideAnimator != null)
                {
                    hideAnimator.Step -= animatorStepHide;
                    hideAnimator.Stop();
                }

                if (components != null)
                {
                    components.Dispose();
                }

                if (outerClipPath != null)
                {
                    outerClipPath.Dispose();
                    outerClipPath = null;
                }

                if (controlClipPath != null)
                {
                    controlClipPath.Dispose();
                    controlClipPath = null;
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Flyout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 400);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Flyout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Set in ShowAnimated and read by every UpdateWindow and geometry method; it is an empty
        /// size until the first show.
        /// </summary>
        private Size finalSize;

        private Point finalLocation;

        private System.ComponentModel.IContainer components;

    }
}
