/*
 * Lets the user drag the element named draggable around inside the element named dragspace, and
 * exposes style properties that the control's markup can apply to its parts, all defaulting to
 * null. A drag runs in three steps: mouse down records the pointer and captures the mouse, mouse
 * move shifts draggable by each pointer delta while capture is held, and mouse up releases
 * capture. Every new position, whether from dragging or from either element changing size, goes
 * through the clamp helpers. Those helpers keep draggable fully inside dragspace whenever it fits.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RalvoLio.ViewModels;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    ///     This control is used to display the active tool's context, including mini tools, tool guides.
    /// </summary>
    public partial class ActiveToolControl : UserControl
    {
        public ActiveToolControl()
        {
            InitializeComponent();
        }

        #region Dependency Properties

        /// <summary>
        ///     Gets or sets the style of the group border.
        /// </summary>
        public Style GroupBorderStyle
        {
            get => (Style)GetValue(GroupBorderStyleProperty);
            set => SetValue(GroupBorderStyleProperty, value);
        }

        /// <summary>
        ///     The DependencyProperty for the GroupBorderStyle property.
        /// </summary>
        public static readonly DependencyProperty GroupBorderStyleProperty =
            DependencyProperty.Register(nameof(GroupBorderStyle), typeof(Style), typeof(ActiveToolControl), new PropertyMetadata(null));

        /// <summary>
        ///     Gets or sets the style of the mini tool command button.
        /// </summary>
        public Style MiniToolCommandButtonStyle
        {
            get => (Style)GetValue(MiniToolCommandButtonStyleProperty);
            set => SetValue(MiniToolCommandButtonStyleProperty, value);
        }

        /// <summary>
        ///     The DependencyProperty for the MiniToolCommandButtonStyle property.
        /// </summary>
        public static readonly DependencyProperty MiniToolCommandButtonStyleProperty =
            DependencyProperty.Register(nameof(MiniToolCommandButtonStyle), typeof(Style), typeof(ActiveToolControl), new PropertyMetadata(null));

        /// <summary>
        ///     Gets or sets the style of the tool guide command button.
        /// </summary>
        public Style ToolGuideCommandButtonStyle
        {
            get => (Style)GetValue(ToolGuideCommandButtonStyleProperty);
            set => SetValue(ToolGuideCommandButtonStyleProperty, value);
        }

        /// <summary>
        ///     The DependencyProperty for the ToolGuideCommandButtonStyle property.
        /// </summary>
        public static readonly DependencyProperty ToolGuideCommandButtonStyleProperty =
            DependencyProperty.Register(nameof(ToolGuideCommandButtonStyle), typeof(Style), typeof(ActiveToolControl), new PropertyMetadata(null));

        /// <summary>
        ///     Gets or sets the style of the active tool command button.
        /// </summary>
        public Style ActiveToolCommandButtonStyle
        {
            get => (Style)GetValue(ActiveToolCommandButtonStyleProperty);
            set => SetValue(ActiveToolCommandButtonStyleProperty, value);
        }

        /// <summary>
        ///     The DependencyProperty for the ActiveToolCommandButtonStyle property.
        /// </summary>
        public static readonly DependencyProperty ActiveToolCommandButtonStyleProperty =
            DependencyProperty.Register(nameof(ActiveToolCommandButtonStyle), typeof(Style), typeof(ActiveToolControl), new PropertyMetadata(null));

        #endregion Dependency Properties

        #region Position Helper

        /// <summary>
        /// Pointer position, relative to this control, at the last mouse down or handled move; each
        /// move measures its delta from here.
        /// </summary>
        private Point last;

        /// <summary>
        /// SubTree capture keeps the mouse events routed to draggable and its children even when
        /// the pointer leaves them, so a fast drag does not drop the element.
        /// </summary>
        private void draggable_MouseDown(object sender, MouseButtonEventArgs e)
        {
            last = e.GetPosition(this);
            draggable.Focus();
            Mouse.Capture(draggable, CaptureMode.SubTree);
        }

        /// <summary>
        /// Releasing capture ends the drag, because the move handler only acts while draggable
        /// holds capture.
        /// </summary>
        private void draggable_MouseUp(object sender, MouseButtonEventArgs e)
        {
            draggable.ReleaseMouseCapture();
        }

        private void draggable_MouseMove(object sender, MouseEventArgs e)
        {
            // Plain mouse moves without a press pass through; only a drag that started on
            // draggable moves it.
            if (Mouse.Captured == (UIElement)draggable)
            {
                // Example: last (10,10) and pointer now (15,8) give dx 5 and dy -2, so Left 20
                // becomes 25 and Top 30 becomes 28 before clamping. Updating last makes the next
                // delta incremental; without it each move would reapply the whole offset since the
                // press.
                Point this_pos = e.GetPosition(this);
                double dx = this_pos.X - last.X;
                double dy = this_pos.Y - last.Y;
                Canvas.SetLeft(draggable, ConstrainLeft(Canvas.GetLeft(draggable) + dx, draggable, dragspace));
                Canvas.SetTop(draggable, ConstrainTop(Canvas.GetTop(draggable) + dy, draggable, dragspace));
                last = this_pos;
            }
        }

        /// <summary>
        /// When dragspace shrinks, the current position may fall outside it, so it is re-clamped.
        /// </summary>
        private void dragspace_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateLocation();
        }

        /// <summary>
        /// A larger draggable can push its far edge past dragspace, so its position is re-clamped.
        /// </summary>
        private void draggable_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateLocation();
        }

        private void UpdateLocation()
        {
            Canvas.SetLeft(draggable, ConstrainLeft(Canvas.GetLeft(draggable), draggable, dragspace));
            Canvas.SetTop(draggable, ConstrainTop(Canvas.GetTop(draggable), draggable, dragspace));
        }

        /// <summary>
        /// The upper bound is applied before the lower bound of 0, so an element taller than its
        /// container pins to 0. Example: container 300 and contained 100 give a limit of 200, so
        /// 250 becomes 200 and -20 becomes 0. With contained 400 the limit is -100, and Max lifts
        /// it to 0.
        /// </summary>
        private static double ConstrainTop(double top, FrameworkElement contained, FrameworkElement container)
        {
            double realtop = top;
            realtop = Math.Min(container.ActualHeight - contained.ActualHeight, realtop);
            realtop = Math.Max(0, realtop);
            return realtop;
        }

        /// <summary>
        /// Same rule as ConstrainTop on the horizontal axis, using ActualWidth.
        /// </summary>
        private static double ConstrainLeft(double left, FrameworkElement contained, FrameworkElement container)
        {
            double realleft = left;
            realleft = Math.Min(container.ActualWidth - contained.ActualWidth, realleft);
            realleft = Math.Max(0, realleft);
            return realleft;
        }

        #endregion Position Helper
    }
}
