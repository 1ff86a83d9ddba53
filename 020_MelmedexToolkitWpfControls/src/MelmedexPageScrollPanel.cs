using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A panel that lays its children out in one row and shows them from <see cref="FirstVisibleIndex"/> on: when
    /// that index changes the row slides there over <see cref="ScrollingDuration"/>. <see cref="IsScrolling"/> is true
    /// while it slides, and each change of it raises <see cref="IsScrollingChangedEvent"/> (a gallery stops its preview
    /// frame meanwhile).
    /// </summary>
    public class MelmedexPageScrollPanel : Panel
    {
        /// <summary>
        /// Raised (bubbling) when <see cref="IsScrolling"/> changes.
        /// </summary>
        public static readonly RoutedEvent IsScrollingChangedEvent =
            EventManager.RegisterRoutedEvent("IsScrollingChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexPageScrollPanel));

        /// <summary>
        /// Identifies the <see cref="FirstVisibleIndex"/> property.
        /// </summary>
        public static readonly DependencyProperty FirstVisibleIndexProperty =
            DependencyProperty.Register(nameof(FirstVisibleIndex), typeof(int), typeof(MelmedexPageScrollPanel),
                                        new FrameworkPropertyMetadata(0, OnFirstVisibleIndexChanged));

        /// <summary>
        /// Identifies the <see cref="ScrollingDuration"/> property.
        /// </summary>
        public static readonly DependencyProperty ScrollingDurationProperty =
            DependencyProperty.Register(nameof(ScrollingDuration), typeof(Duration), typeof(MelmedexPageScrollPanel),
                                        new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(300.0))));

        /// <summary>
        /// Identifies the <see cref="ScrollingEasingFunction"/> property.
        /// </summary>
        public static readonly DependencyProperty ScrollingEasingFunctionProperty =
            DependencyProperty.Register(nameof(ScrollingEasingFunction), typeof(IEasingFunction), typeof(MelmedexPageScrollPanel),
                                        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ScrollOffset"/> property: how far (device independent units) the row is moved left.
        /// </summary>
        public static readonly DependencyProperty ScrollOffsetProperty =
            DependencyProperty.Register(nameof(ScrollOffset), typeof(double), typeof(MelmedexPageScrollPanel),
                                        new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange));

        private static readonly DependencyPropertyKey IsScrollingPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(IsScrolling), typeof(bool), typeof(MelmedexPageScrollPanel),
                                                new FrameworkPropertyMetadata(false, OnIsScrollingChanged));

        /// <summary>
        /// Identifies the <see cref="IsScrolling"/> property.
        /// </summary>
        public static readonly DependencyProperty IsScrollingProperty = IsScrollingPropertyKey.DependencyProperty;

        /// <summary>
        /// The index of the child shown first.
        /// </summary>
        public int FirstVisibleIndex
        {
            get => (int)GetValue(FirstVisibleIndexProperty);
            set => SetValue(FirstVisibleIndexProperty, value);
        }

        /// <summary>
        /// How long the row takes to slide to a new <see cref="FirstVisibleIndex"/>.
        /// </summary>
        public Duration ScrollingDuration
        {
            get => (Duration)GetValue(ScrollingDurationProperty);
            set => SetValue(ScrollingDurationProperty, value);
        }

        /// <summary>
        /// The easing of the slide (none: linear).
        /// </summary>
        public IEasingFunction ScrollingEasingFunction
        {
            get => (IEasingFunction)GetValue(ScrollingEasingFunctionProperty);
            set => SetValue(ScrollingEasingFunctionProperty, value);
        }

        /// <summary>
        /// How far the row is moved left.
        /// </summary>
        public double ScrollOffset
        {
            get => (double)GetValue(ScrollOffsetProperty);
            set => SetValue(ScrollOffsetProperty, value);
        }

        /// <summary>
        /// Whether the row is sliding.
        /// </summary>
        public bool IsScrolling
        {
            get => (bool)GetValue(IsScrollingProperty);
            private set => SetValue(IsScrollingPropertyKey, value);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            double width = 0.0;
            double height = 0.0;
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(new Size(double.PositiveInfinity, availableSize.Height));
                width += child.DesiredSize.Width;
                height = Math.Max(height, child.DesiredSize.Height);
            }

            return new Size(double.IsInfinity(availableSize.Width) ? width : Math.Min(width, availableSize.Width), height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double x = -ScrollOffset;
            foreach (UIElement child in InternalChildren)
            {
                child.Arrange(new Rect(x, 0.0, child.DesiredSize.Width, finalSize.Height));
                x += child.DesiredSize.Width;
            }

            return finalSize;
        }

        /// <summary>
        /// The offset that puts the child at <paramref name="index"/> first (clamped to the children there are).
        /// </summary>
        private double GetOffsetOf(int index)
        {
            double offset = 0.0;
            int count = Math.Min(Math.Max(0, index), InternalChildren.Count);
            for (int i = 0; i < count; i++)
                offset += InternalChildren[i].DesiredSize.Width;
            return offset;
        }

        private void ScrollTo(int index)
        {
            var animation = new DoubleAnimation(GetOffsetOf(index), ScrollingDuration)
            {
                EasingFunction = ScrollingEasingFunction,
                FillBehavior = FillBehavior.HoldEnd
            };
            animation.Completed += (sender, e) => IsScrolling = false;
            IsScrolling = true;
            BeginAnimation(ScrollOffsetProperty, animation);
        }

        private static void OnFirstVisibleIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MelmedexPageScrollPanel)d).ScrollTo((int)e.NewValue);
        }

        private static void OnIsScrollingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = (MelmedexPageScrollPanel)d;
            panel.RaiseEvent(new RoutedEventArgs(IsScrollingChangedEvent, panel));
        }
    }
}
