/*
 * Shows a borderless, partly transparent tool window over the main form, placed near the top-right
 * corner of the active graphics window and shown without taking focus. Initialize fills the
 * contents and subscribes to the main form's move, resize and activation events and to the active
 * interaction window's mouse moves and view resizing. Each of these handlers ends in SetLocation
 * or in showing or hiding the window, and Dispose removes the same subscriptions. Mouse moves hide
 * an unpinned window once the cursor leaves its area and bring back a pinned one when no other
 * special-results panel is showing. ShowAnimated and HideAnimated fade the opacity between zero
 * and 0.8 through two lazily built animators, and subclasses supply contents, colours, offsets and
 * the hover area through virtual members.
 */
using OblaLio.UserInterface;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using OblaLio.Forms;
using OblaLio.Geometry;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;

namespace OblaLio
{
    internal class Floating : Form
    {
        /// <summary>
        /// Opacity of a fully shown window; fade steps multiply the animator ratio by it, so a
        /// finished fade-in ends at 0.8, not 1.
        /// </summary>
        const double defaultOpacity = 0.8;
        private MainForm mainForm;
        /// <summary>
        /// When true, OnPaint draws a glowing outline and clips the window to the cut-corner shape.
        /// </summary>
        private bool drawBorder;
        /// <summary>
        /// Kept between paints so the previous path can be disposed when OnPaint replaces it, and
        /// again in Dispose.
        /// </summary>
        private GraphicsPath outerClipPath;
        private OblaLio.Animator<double> showAnimator;
        private OblaLio.Animator<double> hideAnimator;
        private AnimationStyle animationStyle = AnimationStyle.Fade;
        /// <summary>
        /// The window whose events this form is subscribed to, kept so the handlers can be removed
        /// from that same window when the active window changes or the form is disposed.
        /// </summary>
        private IInteractionWindow activeWindow;
        private System.ComponentModel.IContainer components;

        public Floating(MainForm mainForm, bool drawBorder = false)
        {
            this.drawBorder = drawBorder;

            this.mainForm = mainForm;
            InitializeComponent();

            AllowTransparency = true;
            // The form starts partly transparent, before any show animation runs.
            Opacity = defaultOpacity;
        }

        /// <summary>
        /// Call once after constructing and before showing. Contents are built first, then the
        /// event subscriptions are made, and Dispose removes those same subscriptions. With
        /// AutoSize on, GrowAndShrink lets the form fit its contents both ways.
        /// </summary>
        public virtual void Initialize(bool autoSize = true)
        {
            this.BackColor = PanelBackColor;
            AutoSize = autoSize;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            PopulateContents();

            activeWindow = InteractionWindow.ActiveWindow;

            if (activeWindow != null)
            {
                activeWindow.MouseMove += window_MouseMove;
                // The view's host resize is only hooked when a view exists at this moment.
                if (activeWindow.ActiveView != null)
                    activeWindow.ActiveView.Host.SizeChanged += ActiveView_SizeChanged;
            }

            // This is a static event, so the subscription outlives the form unless Dispose removes
            // it.
            InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;
            mainForm.Resize += mainForm_Resize;
            mainForm.Move += mainForm_Move;
            mainForm.Activated += MainForm_Activated;
            mainForm.Deactivate += MainForm_Deactivate;
        }

        protected virtual Color PanelBackColor
        {
            get
            {
                return MinimalColors.PanelBackground;
            }
        }

        public virtual SpecialResultsBasePanel Content
        {
            get
            {
                return null;
            }
        }

        public void ShowPanel()
        {
            // Placement happens before Show so the window appears in place. Opacity is reset
            // because a finished hide fade leaves it at zero.
            SetLocation();
            Opacity = defaultOpacity;
            Show(mainForm);
        }

        public virtual bool Pinned { get; set; }

        protected virtual void mainForm_Move(object sender, EventArgs e)
        {
            SetLocation();
        }

        protected virtual void mainForm_Resize(object sender, EventArgs e)
        {
            SetLocation();
        }

        internal virtual void MainForm_Activated(object sender, EventArgs e)
        {
            // On both activation and deactivation the floating window is enabled only while the
            // main form can take focus.
            this.Enabled = mainForm.CanFocus;
        }

        internal virtual void MainForm_Deactivate(object sender, EventArgs e)
        {
            this.Enabled = mainForm.CanFocus;
        }

        void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            if (!e.WindowChanged)
                return;

            // The old window is detached only when it really differs from the new one, so a
            // repeated notification for the same window keeps its live subscriptions.
            if (activeWindow != null && activeWindow != InteractionWindow.ActiveWindow)
            {
                activeWindow.MouseMove -= window_MouseMove;
                if(activeWindow.ActiveView != null)
                    activeWindow.ActiveView.Host.SizeChanged -= ActiveView_SizeChanged;
            }

            if (activeWindow != InteractionWindow.ActiveWindow)
            {
                activeWindow = InteractionWindow.ActiveWindow;

                if (activeWindow != null)
                {
                    activeWindow.MouseMove += window_MouseMove;
                    // active view can still be null at this stage
                    // so we defer subscription in those cases to avoid exceptions
                    // later on
                    if (activeWindow.ActiveView != null)
                    {
                        activeWindow.ActiveView.Host.SizeChanged += ActiveView_SizeChanged;
                    }
                }
            }

        }

        private void ActiveView_SizeChanged(object sender, EventArgs e)
        {
            SetLocation();
        }

        /// <summary>
        /// Vertical distance below the graphics window's top edge, scaled for the screen DPI.
        /// </summary>
        protected virtual int TopOffset
        {
            get
            {
                return ApplicationHelper.Instance.ScaleDpiValue(42);
            }
        }

        /// <summary>
        /// Nothing moves unless the active window is a GraphicsWindow. If scaling leaves values
        /// unchanged, a window at screen x 100 and 800 wide with a 200-wide panel gives x = 100 +
        /// 800 - 57 - 200 + 3 = 646, so the panel's right edge sits 54 pixels inside the window's
        /// right edge.
        /// </summary>
        protected virtual void SetLocation()
        {
            //relocate

            var window = InteractionWindow.ActiveWindow as GraphicsWindow;

            if (window == null)
                return;

            // Converts the window's client origin to screen coordinates, because a top-level
            // form's Location is in screen coordinates.
            var location = window.PointToScreen(Point.Empty);

            int topOffset = TopOffset;
            Location = new Point(
                location.X + window.Width - ApplicationHelper.Instance.ScaleDpiValue(57) - Width + ApplicationHelper.Instance.ScaleDpiValue(3),
                location.Y + topOffset);
        }

        protected virtual int DefaultLeftPadding
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Hook for subclasses to build their child controls; Initialize calls it before
        /// subscribing to any events.
        /// </summary>
        protected virtual void PopulateContents()
        {

        }

        /// <summary>
        /// Hook run at the start of ShowAnimated; if it leaves the form with no controls, nothing
        /// is shown.
        /// </summary>
        protected virtual void UpdateContents()
        {

        }

        protected override void OnResizeEnd(EventArgs e)
        {
            // The form is placed again after a resize because the X position depends on Width,
            // which AutoSize may have changed.
            if (Visible)
                SetLocation();

            base.OnResizeEnd(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // The form is also placed again each time it becomes visible, so it follows any window
            // moves that happened while it was hidden.
            if (Visible)
                SetLocation();

            base.OnVisibleChanged(e);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // Adds extra extended window style bits to the base form's styles when the window
                // handle is created.
                cp.ExStyle |= 0x2080000;
                return cp;
            }
        }

        protected override bool ShowWithoutActivation
        {
            // Show() leaves focus with the main form.
            get { return true; }
        }

        protected override void WndProc(ref Message m)
        {
            // Answering this message with 3 instead of passing it on keeps mouse clicks from
            // activating the window, in line with ShowWithoutActivation.
            if (m.Msg == 0x21)
                m.Result = (IntPtr)3; // MA_NOACTIVATE
            else
                base.WndProc(ref m);
        }

        public enum AnimationStyle
        {
            Fade,
            None
        }

        public virtual void ShowAnimated(IWin32Window owner, AnimationStyle animationStyle)
        {
            // A show is ignored while either animation is running or while the window is already
            // visible.
            if (IsAnimating)
                return;

            if (this.Visible)
                return;

            UpdateContents();

            // After UpdateContents an empty form is never shown.
            if (Controls.Count == 0)
                return;

            this.animationStyle = animationStyle;

            // The animator and its Step handler are created once and reused by later shows.
            if (this.showAnimator == null)
            {
                const int defaultAnimationLength = 25;

                this.showAnimator = new OblaLio.Animator<double>(0.0, 1.0, defaultAnimationLength, 10, false);
                this.showAnimator.RatioType = AnimatorRatioType.Quadratic;
                this.showAnimator.Step += new OblaLio.Animator<double>.AnimatorEventHandler(animatorStepShow);
            }

            if (!this.Visible)
                Show(owner);

            if (animationStyle == AnimationStyle.None)
            {
                // With no animation the window jumps straight to the default opacity.
                UpdateWindow(1.0, defaultOpacity);
            }
            else
            {
                showAnimator.Animate();
            }
        }

        /// <summary>
        /// The hide animator runs whatever the style is: with None the opacity stays as it is, but
        /// the window still hides on the final step.
        /// </summary>
        public void HideAnimated(AnimationStyle animationStyle)
        {
            if (!this.Visible)
                return;

            this.animationStyle = animationStyle;

            if (this.hideAnimator == null)
            {
                this.hideAnimator = new OblaLio.Animator<double>(0.0, 1.0, 40, 20, false);
                this.hideAnimator.RatioType = AnimatorRatioType.Quadratic;
                this.hideAnimator.Step += new OblaLio.Animator<double>.AnimatorEventHandler(animatorStepHide);
            }

            hideAnimator.Animate();
        }

        private bool IsAnimating
        {
            get
            {
                return (this.showAnimator != null && this.showAnimator.IsAnimating) ||
                       (this.hideAnimator != null && this.hideAnimator.IsAnimating);
            }
        }

        private void animatorStepShow(object sender, OblaLio.AnimatorEventArgs<double> e)
        {
            // With a ratio of 0.5 the opacity becomes 0.4.
            if (this.animationStyle == AnimationStyle.Fade)
                UpdateWindow(1, e.Ratio * defaultOpacity);
        }

        private void animatorStepHide(object sender, OblaLio.AnimatorEventArgs<double> e)
        {
            // With a ratio of 0.25 the opacity becomes 0.75 × 0.8 = 0.6.
            if (this.animationStyle == AnimationStyle.Fade)
                UpdateWindow(1, (1.0 - e.Ratio) * defaultOpacity);
            // A tolerance compare is used so the last step hides the window even if the ratio
            // lands fractionally below 1.0.
            if (Geometry.Accuracy.EqualDoubles(e.Ratio, 1.0))
                Hide();
        }

        protected virtual Size? FinalSize
        {
            get
            {
                return null;
            }
        }

        private void UpdateWindow(double animationRatio, double opacity)
        {
            Opacity = opacity;
        }

        /// <summary>
        /// Draws the same polyline six times with a base colour of 60,200,200, going from wide and
        /// faint to narrow and strong. The widths are 10, 8, 6, 4, 2 and 1 and the alphas are 5,
        /// 10, 20, 20, 100 and 200, so the stacked strokes blend into a soft halo around a bright
        /// core.
        /// </summary>
        protected void DrawLineWithGlow(System.Drawing.Graphics graphics, Point[] points, bool baseLayer = false)
        {
            //Simulates a glow. Each line has a width value, a start and end cap, and a colour

            Color color = System.Drawing.Color.FromArgb(60, 200, 200);

            Color c1 = System.Drawing.Color.FromArgb((5), color);
            Color c2 = System.Drawing.Color.FromArgb((10), color);
            Color c3 = System.Drawing.Color.FromArgb((20), color);
            Color c4 = System.Drawing.Color.FromArgb((100), color);
            Color c5 = System.Drawing.Color.FromArgb((200), color);

            LineCap cap = LineCap.Round;
            graphics.SmoothingMode = SmoothingMode.None;

            if (baseLayer)
            {
                // The optional dark shadow underneath is drawn with smoothing off, before
                // high-quality smoothing is turned on for the glow strokes.
                using (Pen pShadow = new Pen(Color.FromArgb(100, 20, 20, 20), 10))
                {
                    graphics.DrawLines(pShadow, points);
                }
            }

            graphics.SmoothingMode = SmoothingMode.HighQuality;
            using (Pen pen = new Pen(c1, 10))
            {
                pen.StartCap = cap; pen.EndCap = cap; graphics.DrawLines(pen, points);
            }
            using (Pen pen = new Pen(c2, 8))
            {
                pen.StartCap = cap; pen.EndCap = cap; graphics.DrawLines(pen, points);
            }
            using (Pen pen = new Pen(c3, 6))
            {
                pen.StartCap = cap; pen.EndCap = cap; graphics.DrawLines(pen, points);
            }
            using (Pen pen = new Pen(c3, 4))
            {
                pen.StartCap = cap; pen.EndCap = cap; graphics.DrawLines(pen, points);
            }
            using (Pen pen = new Pen(c4, 2))
            {
                pen.StartCap = cap; pen.EndCap = cap; graphics.DrawLines(pen, points);
            }
            using (Pen pen = new Pen(c5, 1))
            {
                graphics.DrawLines(pen, points);
            }
        }

        /// <summary>
        /// Returns the closed outline of the window with the top-left and bottom-right corners cut
        /// by 25 pixels. For a 200×400 form with offset 2 the points are (27,2), (196,2),
        /// (196,371), (171,396), (2,396), (2,27) and (27,2).
        /// </summary>
        protected virtual Point[] GetProfilePoints(int offset = 0)
        {
            int cutCornerSize = 25;

            Point[] points = new Point[]
            {
                new Point(offset + cutCornerSize, offset),
                new Point(this.Size.Width - 2 * offset, offset),
                new Point(this.Size.Width - 2 * offset, (this.Size.Height - 2 * offset) - cutCornerSize),
                new Point((this.Size.Width - 2 * offset) - cutCornerSize, this.Size.Height - 2 * offset),
                new Point(offset, this.Size.Height - 2 * offset),
                new Point(offset, offset + cutCornerSize),
                new Point(offset + cutCornerSize, offset)
            };

            return points;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (drawBorder)
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                // The glow is drawn inset by 2 so it stays inside the clip region set just below.
                DrawLineWithGlow(e.Graphics, GetProfilePoints(2), true);

                if (outerClipPath != null)
                    outerClipPath.Dispose();

                outerClipPath = new System.Drawing.Drawing2D.GraphicsPath();
                outerClipPath.AddPolygon(GetProfilePoints(0));

                // The window region is replaced on every paint, so the clip shape follows the
                // current size.
                this.Region = new System.Drawing.Region(outerClipPath);
            }
        }

        /// <summary>
        /// Returns a control only when the form holds exactly one; setting a control removes every
        /// existing child first.
        /// </summary>
        protected System.Windows.Forms.Control CurrentControl
        {
            get
            {
                if (Controls.Count != 1)
                    return null;

                return Controls[0];
            }
            set
            {
                Controls.Clear();
                Controls.Add(value);
            }
        }

        /// <summary>
        /// Walks the whole control tree under the given parent. Text boxes, combo boxes, labels,
        /// buttons, tab strips and property grids keep their colours. Bars, PanelEx panels,
        /// explorer bars and journal trees get their library-specific colour fields set to
        /// transparent, and all other controls get a transparent BackColor.
        /// </summary>
        internal static void SetControlBackgroundTransparent(Control parentControl)
        {
            Color transparentColor = Color.Transparent;

            FormHelper.TraverseControls(parentControl, null, (control) =>
            {
                if (control is System.Windows.Forms.TextBox ||
                    control is System.Windows.Forms.ComboBox ||
                    control is System.Windows.Forms.Label ||
                    control is System.Windows.Forms.Button ||
                    control is DevComponents.DotNetBar.TabStrip ||
                    control is System.Windows.Forms.PropertyGrid)
                    return;

                //Handle DevComponent's terible dubolicated properties:
                if (control is Bar)
                {
                    Bar bar = control as Bar;
                    // A fresh colour scheme is assigned before its background and border fields
                    // are all set to transparent.
                    bar.ColorScheme = new DevComponents.DotNetBar.ColorScheme();
                    bar.BackColor = bar.ColorScheme.BarBackground =
                        bar.ColorScheme.BarBackground2 =
                        bar.ColorScheme.ExplorerBarBackground =
                        bar.ColorScheme.ExplorerBarBackground2 =
                        bar.ColorScheme.PanelBackground =
                        bar.ColorScheme.PanelBackground2 =
                        bar.ColorScheme.PanelBorder =
                        transparentColor;

                    return;
                }
                else if (control is DevComponents.DotNetBar.PanelEx)
                {
                    DevComponents.DotNetBar.PanelEx panel = control as DevComponents.DotNetBar.PanelEx;

                    panel.ColorScheme = new DevComponents.DotNetBar.ColorScheme();
                    panel.BackColor = panel.ColorScheme.PanelBackground = panel.ColorScheme.PanelBackground2 = panel.ColorScheme.PanelBorder = panel.CanvasColor = transparentColor;
                    // PanelEx also draws from its style colours, so their alpha is zeroed as well.
                    panel.Style.BackColor1.Alpha = panel.Style.BackColor2.Alpha = panel.Style.BorderColor.Alpha = (byte)0;

                    return;
                }
                else if (control is ExplorerBar)
                {
                    ExplorerBar explorerBar = control as ExplorerBar;
                    explorerBar.BackStyle.BackColor = explorerBar.BackStyle.BackColor2 = transparentColor;

                    return;
                }
                else if (control is JournalAdvTree)
                {
                    JournalAdvTree tree = control as JournalAdvTree;

                    tree.BackColor = tree.BackgroundStyle.BackColor = tree.BackgroundStyle.BackColor2 = tree.BackgroundStyle.BorderColor = transparentColor;

                    return;
                }

                // Some controls reject a transparent BackColor by throwing; the empty catch leaves
                // those controls unchanged and lets the walk go on.
                try
                {
                    if (control != null)
                        control.BackColor = transparentColor;
                }
                catch (Exception)
                {
                }
            });
        }

        public bool IsMouseInPanel
        {
            get
            {
                // Both the cursor position and the form's Bounds are in screen coordinates, so
                // they can be compared directly.
                return GetMouseOverArea().Contains(Cursor.Position);
            }
        }

        /// <summary>
        /// If scaling leaves values unchanged, a form at x 500 and 200 wide is first shifted to
        /// start at 526. Inflating it by 13 on each side then gives a hover area from 513 to 739,
        /// which extends 39 pixels past the form's right edge.
        /// </summary>
        protected virtual Rectangle GetMouseOverArea()
        {
            //back left of panel, inclusive of a capture-dependent region at the top, left, and bottom
            var area = new Rectangle(new Point(this.Bounds.Location.X + ApplicationHelper.Instance.ScaleDpiValue(26), this.Bounds.Location.Y), this.Bounds.Size);
            area.Inflate(new Size(ApplicationHelper.Instance.ScaleDpiValue(13), 0));

            return area;
        }

        protected virtual void window_MouseMove(object sender, MouseEventArgs e)
        {
            // Hidden, unpinned panels ignore mouse moves; only pinned panels can be brought back
            // here.
            if (!Visible && !Pinned)
                return;

            // An unpinned panel hides as soon as the cursor leaves its hover area.
            if (!Pinned && !IsMouseInPanel)
            {
                this.Hide();
            }

            if (Pinned && !this.Visible)
            {
                // A pinned panel comes back only when no special-results panel is visible, so two
                // of them are never shown at once here.
                if(!mainForm.SrPanelManager.SrFloatingPanels.Any(p=>p.Visible))
                {
                    Opacity = defaultOpacity;
                    Show(mainForm);
                }
            }
        }

        /// <summary>
        /// Removes every subscription made in Initialize and in the active-window handler, frees
        /// the clip path, and disposes the component container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mainForm.Resize -= mainForm_Resize;
                mainForm.Move -= mainForm_Move;
                mainForm.Activated -= MainForm_Activated;
                mainForm.Deactivate -= MainForm_Deactivate;

                InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;
                if (activeWindow != null)
                {
                    activeWindow.MouseMove -= window_MouseMove;
                    if (activeWindow.ActiveView != null)
                        activeWindow.ActiveView.Host.SizeChanged -= ActiveView_SizeChanged;
                }

                if (outerClipPath != null)
                    outerClipPath.Dispose();

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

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
    }
}
