using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A value label of a <see cref="MelmedexLegend"/> (its maximum, minimum, range ends, value and marks): shows
    /// <see cref="Value"/> in its PART_Text and, when draggable, moves the value as its PART_Thumb is dragged
    /// along the legend.
    /// </summary>
    [TemplatePart(Name = "PART_Text", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Thumb", Type = typeof(Thumb))]
    public class MelmedexLegendItem : MelmedexLegendBaseItem
    {
        /// <summary>
        /// Identifies the <see cref="TextSizeChanged"/> routed event.
        /// </summary>
        public static readonly RoutedEvent TextSizeChangedEvent =
            EventManager.RegisterRoutedEvent(nameof(TextSizeChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexLegendItem));

        /// <summary>
        /// Identifies the <see cref="DragStarted"/> routed event.
        /// </summary>
        public static readonly RoutedEvent DragStartedEvent =
            EventManager.RegisterRoutedEvent(nameof(DragStarted), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexLegendItem));

        /// <summary>
        /// Identifies the <see cref="DragCompleted"/> routed event.
        /// </summary>
        public static readonly RoutedEvent DragCompletedEvent =
            EventManager.RegisterRoutedEvent(nameof(DragCompleted), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexLegendItem));

        /// <summary>
        /// Identifies the <see cref="Value"/> property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(double), typeof(MelmedexLegendItem),
                new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Identifies the <see cref="IsLineVisible"/> property.
        /// </summary>
        public static readonly DependencyProperty IsLineVisibleProperty =
            DependencyProperty.Register(nameof(IsLineVisible), typeof(bool), typeof(MelmedexLegendItem), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="IsReadOnly"/> property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(MelmedexLegendItem), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsDraggable"/> property.
        /// </summary>
        public static readonly DependencyProperty IsDraggableProperty =
            DependencyProperty.Register(nameof(IsDraggable), typeof(bool), typeof(MelmedexLegendItem), new FrameworkPropertyMetadata(true));

        private Thumb _thumb;

        static MelmedexLegendItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexLegendItem), new FrameworkPropertyMetadata(typeof(MelmedexLegendItem)));
        }

        /// <summary>
        /// Occurs when the size of the PART_Text changed, so the legend can make room for the label.
        /// </summary>
        public event RoutedEventHandler TextSizeChanged
        {
            add { AddHandler(TextSizeChangedEvent, value); }
            remove { RemoveHandler(TextSizeChangedEvent, value); }
        }

        /// <summary>
        /// Occurs when the user starts dragging the item.
        /// </summary>
        public event RoutedEventHandler DragStarted
        {
            add { AddHandler(DragStartedEvent, value); }
            remove { RemoveHandler(DragStartedEvent, value); }
        }

        /// <summary>
        /// Occurs when the user stops dragging the item.
        /// </summary>
        public event RoutedEventHandler DragCompleted
        {
            add { AddHandler(DragCompletedEvent, value); }
            remove { RemoveHandler(DragCompletedEvent, value); }
        }

        /// <summary>
        /// Gets or sets the value the item shows.
        /// </summary>
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the line from the label to its place on the legend is shown.
        /// </summary>
        public bool IsLineVisible
        {
            get { return (bool)GetValue(IsLineVisibleProperty); }
            set { SetValue(IsLineVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the value can be changed by the user.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the item can be dragged along the legend.
        /// </summary>
        public bool IsDraggable
        {
            get { return (bool)GetValue(IsDraggableProperty); }
            set { SetValue(IsDraggableProperty, value); }
        }

        /// <summary>
        /// Gets the template's text part (PART_Text), null before the template is applied or when it has none.
        /// </summary>
        public FrameworkElement PartText { get; private set; }

        /// <summary>
        /// Finds the text and thumb parts.
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (PartText != null)
            {
                PartText.SizeChanged -= OnTextSizeChanged;
            }

            if (_thumb != null)
            {
                _thumb.DragStarted -= OnThumbDragStarted;
                _thumb.DragDelta -= OnThumbDragDelta;
                _thumb.DragCompleted -= OnThumbDragCompleted;
            }

            base.OnApplyTemplate();

            PartText = GetTemplateChild("PART_Text") as FrameworkElement;
            if (PartText != null)
            {
                PartText.SizeChanged += OnTextSizeChanged;
            }

            _thumb = GetTemplateChild("PART_Thumb") as Thumb;
            if (_thumb != null)
            {
                _thumb.DragStarted += OnThumbDragStarted;
                _thumb.DragDelta += OnThumbDragDelta;
                _thumb.DragCompleted += OnThumbDragCompleted;
            }
        }

        private bool CanDrag => IsDraggable && !IsReadOnly;

        private void OnTextSizeChanged(object sender, SizeChangedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(TextSizeChangedEvent, this));
        }

        private void OnThumbDragStarted(object sender, DragStartedEventArgs e)
        {
            if (CanDrag)
            {
                RaiseEvent(new RoutedEventArgs(DragStartedEvent, this));
            }
        }

        /// <summary>
        /// The item spans the legend, so its longer side is the legend's axis: a drag over that whole side
        /// moves the value over the whole range. A vertical legend grows upward, a horizontal one rightward.
        /// </summary>
        private void OnThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            double range = Maximum - Minimum;
            if (!CanDrag || range <= 0)
            {
                return;
            }

            bool vertical = ActualHeight > ActualWidth;
            double length = vertical ? ActualHeight : ActualWidth;
            if (length <= 0)
            {
                return;
            }

            double change = vertical ? -e.VerticalChange : e.HorizontalChange;
            Value = Math.Max(Minimum, Math.Min(Maximum, Value + change / length * range));
        }

        private void OnThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (CanDrag)
            {
                RaiseEvent(new RoutedEventArgs(DragCompletedEvent, this));
            }
        }
    }
}
