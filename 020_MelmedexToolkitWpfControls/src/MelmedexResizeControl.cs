using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Guides;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Melmedex Resize Control that allows the user to left-click over the handle and
    /// resize the control based on handle movements.
    /// </summary>
    [TemplatePart(Name = "PART_Handle", Type = typeof(FrameworkElement))]
    public class MelmedexResizeControl : ContentControl
    {
        /// <summary>
        /// Identifies the <see cref="ImageKey"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageKeyProperty =
            DependencyProperty.Register(nameof(ImageKey), typeof(object), typeof(MelmedexResizeControl));

        /// <summary>
        /// Identifies the <see cref="ImageCursor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageCursorProperty =
            DependencyProperty.Register(nameof(ImageCursor), typeof(Cursor), typeof(MelmedexResizeControl));

        /// <summary>
        /// Identifies the <see cref="IsResizing"/> dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey IsResizingPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(IsResizing), typeof(bool), typeof(MelmedexResizeControl), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsResizing"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsResizingProperty = IsResizingPropertyKey.DependencyProperty;

        /// <summary>
        /// Set only when the template has a PART_Handle, and the mouse handlers live only on that
        /// element, so without the part the control cannot be resized by the user.
        /// </summary>
        private FrameworkElement _handle;
        /// <summary>
        /// Null when no press on the handle is in progress; moves are ignored until a press sets
        /// it.
        /// </summary>
        private Point? _initialPosition;
        private double _initialWidth;
        private double _initialHeight;

        /// <summary>
        /// Initializes static members of the <see cref="MelmedexResizeControl"/> class.
        /// </summary>
        static MelmedexResizeControl()
        {
            // Points the default style lookup at this type so its own theme style is applied.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexResizeControl), new FrameworkPropertyMetadata(typeof(MelmedexResizeControl)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexResizeControl"/> class.
        /// </summary>
        public MelmedexResizeControl()
        {
            this.SizeChanged += (s, e) =>
            {
                // Runs on every size change, including each step of a handle drag, so the guides
                // follow the new outline.
                MelmedexControlGuides.RefreshGuides(this, true);
            };
        }

        /// <summary>
        /// Gets or sets an object used as a dependency-property key for the resource of the image displayed by the handle.
        /// </summary>
        /// <remarks>
        /// The object is normally a string, which is a key into a <see cref="ResourceDictionary"/>.
        /// </remarks>
        public object ImageKey
        {
            get { return this.GetValue(ImageKeyProperty); }
            set { this.SetValue(ImageKeyProperty, value); }
        }

        public Cursor ImageCursor
        {
            get { return (Cursor)this.GetValue(ImageCursorProperty); }
            set { this.SetValue(ImageCursorProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the control is changing its size using the handle.
        /// </summary>
        public bool IsResizing
        {
            get { return (bool)this.GetValue(IsResizingProperty); }
            private set { this.SetValue(IsResizingPropertyKey, value); }
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // attach handle and events if available
            if (this.Template.FindName("PART_Handle", this) is FrameworkElement handle)
            {
                _handle = handle;
                // Each handler marks its event handled, so press, move and release on the handle
                // do not route further up the tree.
                _handle.AddHandler(FrameworkElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.HandleMouseLeftButtonUp));
                _handle.AddHandler(FrameworkElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.HandleMouseLeftButtonDown));
                _handle.AddHandler(FrameworkElement.MouseMoveEvent, new MouseEventHandler(this.HandleMouseMove));
            }

            base.OnApplyTemplate();
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            // The button state is passed in so that a move with the left button already up never
            // resizes.
            this.OnMouseMove(e.GetPosition(this), e.LeftButton == MouseButtonState.Pressed);
            e.Handled = true;
        }

        private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.OnMouseLeftButtonDown(e.GetPosition(this));
            e.Handled = true;
        }

        private void HandleMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.OnMouseLeftButtonUp();
            e.Handled = true;
        }

        /// <summary>
        /// Occurs when the user presses the left mouse button while the mouse is over the resize handle.
        /// </summary>
        public void OnMouseLeftButtonDown(Point position)
        {
            // The start size is taken from ActualWidth and ActualHeight because Width and Height
            // may still be NaN (Auto) before the first drag.
            _initialPosition = position;
            _initialWidth = this.ActualWidth;
            _initialHeight = this.ActualHeight;

            // Capture keeps move and release events going to the handle when a fast drag takes the
            // pointer off it.
            Mouse.Capture(_handle);
        }

        /// <summary>
        /// Occurs when the user moves the mouse over the resize handle.
        /// </summary>
        public void OnMouseMove(Point position, bool leftMouseButtonDown)
        {
            if (_initialPosition.HasValue && leftMouseButtonDown)
            {
                var difference = position - _initialPosition.Value;

                // Nothing changes until the pointer leaves the system drag threshold on either
                // axis, so a plain click on the handle never sets Width or Height.
                if (Math.Abs(difference.Y) > SystemParameters.MinimumVerticalDragDistance ||
                    Math.Abs(difference.X) > SystemParameters.MinimumHorizontalDragDistance)
                {
                    this.IsResizing = true;

                    // The total offset is added to the start size, not to the current size, so
                    // moves do not accumulate: a start width of 200 and a pointer 30 to the right
                    // give 230, then clamped.
                    var width = _initialWidth + difference.X;

                    // MaxWidth defaults to infinity, so unless a limit is set only MinWidth, which
                    // defaults to 0, clamps the result.
                    if (width > this.MaxWidth)
                    {
                        this.Width = this.MaxWidth;
                    }
                    else if (width < this.MinWidth)
                    {
                        this.Width = this.MinWidth;
                    }
                    else
                    {
                        this.Width = width;
                    }

                    var height = _initialHeight + difference.Y;

                    if (height > this.MaxHeight)
                    {
                        this.Height = this.MaxHeight;
                    }
                    else if (height < this.MinHeight)
                    {
                        this.Height = this.MinHeight;
                    }
                    else
                    {
                        this.Height = height;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when the user releases the left mouse button.
        /// </summary>
        public void OnMouseLeftButtonUp()
        {
            // Clearing the start position turns later moves into no-ops until the next press.
            _initialPosition = null;
            this.IsResizing = false;

            Mouse.Capture(null);
        }
    }
}
