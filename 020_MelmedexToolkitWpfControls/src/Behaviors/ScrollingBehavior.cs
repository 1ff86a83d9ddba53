using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Melmedex.Toolkit.Wpf.Controls.Behaviors
{
    /// <summary>
    /// Tells the elements inside a scrollable scope whether it is scrolling: on a scope marked IsScrollable, every
    /// scroll of a scroll viewer inside it sets IsScrolling, which the elements inherit, and IsScrolling is cleared once
    /// no scroll has come for <see cref="Delay"/>. Each element whose IsScrolling changes gets IsScrollingChanged.
    /// </summary>
    public static class ScrollingBehavior
    {
        /// <summary>
        /// The time without a scroll after which scrolling is over.
        /// </summary>
        public static readonly TimeSpan Delay = TimeSpan.FromMilliseconds(250);

        /// <summary>
        /// Identifies the IsScrollable attached property.
        /// </summary>
        public static readonly DependencyProperty IsScrollableProperty = DependencyProperty.RegisterAttached("IsScrollable", typeof(bool),
            typeof(ScrollingBehavior), new PropertyMetadata(false, IsScrollablePropertyChanged));

        /// <summary>
        /// Identifies the IsScrolling attached property (inherited).
        /// </summary>
        public static readonly DependencyProperty IsScrollingProperty = DependencyProperty.RegisterAttached("IsScrolling", typeof(bool),
            typeof(ScrollingBehavior), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, IsScrollingPropertyChanged));

        /// <summary>
        /// Raised on an element whose IsScrolling changed.
        /// </summary>
        public static readonly RoutedEvent IsScrollingChangedEvent = EventManager.RegisterRoutedEvent("IsScrollingChanged", RoutingStrategy.Direct,
            typeof(RoutedEventHandler), typeof(ScrollingBehavior));

        private static readonly DependencyProperty TimerProperty = DependencyProperty.RegisterAttached("Timer", typeof(DispatcherTimer),
            typeof(ScrollingBehavior), new PropertyMetadata(null));

        public static bool GetIsScrollable(DependencyObject element) => (bool)element.GetValue(IsScrollableProperty);

        public static void SetIsScrollable(DependencyObject element, bool value) => element.SetValue(IsScrollableProperty, value);

        public static bool GetIsScrolling(DependencyObject element) => (bool)element.GetValue(IsScrollingProperty);

        public static void SetIsScrolling(DependencyObject element, bool value) => element.SetValue(IsScrollingProperty, value);

        public static void AddIsScrollingChangedHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.AddHandler(IsScrollingChangedEvent, handler);
        }

        public static void RemoveIsScrollingChangedHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.RemoveHandler(IsScrollingChangedEvent, handler);
        }

        private static void IsScrollablePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is UIElement element)
            {
                if ((bool)e.NewValue)
                {
                    element.AddHandler(ScrollViewer.ScrollChangedEvent, (ScrollChangedEventHandler)OnScrollChanged);
                }
                else
                {
                    element.RemoveHandler(ScrollViewer.ScrollChangedEvent, (ScrollChangedEventHandler)OnScrollChanged);
                    (element.GetValue(TimerProperty) as DispatcherTimer)?.Stop();
                    element.ClearValue(IsScrollingProperty);
                }
            }
        }

        private static void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (!(sender is DependencyObject scope) || (e.VerticalChange == 0 && e.HorizontalChange == 0))
            {
                return;
            }

            SetIsScrolling(scope, true);

            // Each scroll restarts the timer, so scrolling ends Delay after the last one.
            if (!(scope.GetValue(TimerProperty) is DispatcherTimer timer))
            {
                timer = new DispatcherTimer { Interval = Delay };
                timer.Tick += (s, args) =>
                {
                    ((DispatcherTimer)s).Stop();
                    SetIsScrolling(scope, false);
                };
                scope.SetValue(TimerProperty, timer);
            }

            timer.Stop();
            timer.Start();
        }

        private static void IsScrollingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UIElement)?.RaiseEvent(new RoutedEventArgs(IsScrollingChangedEvent, d));
        }
    }
}
