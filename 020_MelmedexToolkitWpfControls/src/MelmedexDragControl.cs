using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A content control the user drags about with the left mouse button. <see cref="Origin"/> is how far it has
    /// been moved from where layout put it; <see cref="IsDraggingProperty"/> is inherited by its content while a
    /// drag lasts.
    /// </summary>
    public class MelmedexDragControl : ContentControl
    {
        /// <summary>
        /// True on the drag control and everything inside it while it is being dragged.
        /// </summary>
        public static readonly DependencyProperty IsDraggingProperty = DependencyProperty.RegisterAttached(
            "IsDragging", typeof(bool), typeof(MelmedexDragControl),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        private readonly TranslateTransform _translation = new TranslateTransform();
        private Point _dragStart;
        private Point _originAtDragStart;

        static MelmedexDragControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDragControl), new FrameworkPropertyMetadata(typeof(MelmedexDragControl)));
        }

        public MelmedexDragControl()
        {
            RenderTransform = _translation;
        }

        public static bool GetIsDragging(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDraggingProperty);
        }

        public static void SetIsDragging(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDraggingProperty, value);
        }

        /// <summary>
        /// Gets whether the control is being dragged.
        /// </summary>
        public bool IsDragging => GetIsDragging(this);

        /// <summary>
        /// Gets how far the control has been dragged from its laid out place.
        /// </summary>
        public Point Origin => new Point(_translation.X, _translation.Y);

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (e.Handled || Parent is not IInputElement parent)
            {
                return;
            }

            _dragStart = e.GetPosition(parent);
            _originAtDragStart = Origin;
            if (CaptureMouse())
            {
                SetIsDragging(this, true);
                e.Handled = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!IsDragging || Parent is not IInputElement parent)
            {
                return;
            }

            var current = e.GetPosition(parent);
            _translation.X = _originAtDragStart.X + current.X - _dragStart.X;
            _translation.Y = _originAtDragStart.Y + current.Y - _dragStart.Y;
            // A new layout pass tells LayoutUpdated listeners (popups that follow the control) of the move.
            InvalidateArrange();
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (IsDragging)
            {
                ReleaseMouseCapture();
            }
        }

        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            SetIsDragging(this, false);
        }
    }
}
