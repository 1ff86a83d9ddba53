using System;
using System.Windows;
using System.Windows.Threading;

namespace Melmedex.Toolkit.Wpf.Controls.Behaviors
{
    /// <summary>
    /// Raises <see cref="DelayedLeaveEvent"/> on an element when the mouse has stayed away from it for
    /// <see cref="Delay"/>: leaving the element starts a timer, entering it again stops the timer, and
    /// callers can start and stop the same timer themselves (for a popup that belongs to the element).
    /// </summary>
    public static class DelayedLeaveBehavior
    {
        /// <summary>
        /// The time the mouse stays away before the delayed leave is raised.
        /// </summary>
        public static readonly TimeSpan Delay = TimeSpan.FromMilliseconds(500);

        /// <summary>
        /// Raised on the element when its delayed leave timer expires.
        /// </summary>
        public static readonly RoutedEvent DelayedLeaveEvent = EventManager.RegisterRoutedEvent("DelayedLeave", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DelayedLeaveBehavior));

        private static readonly DependencyProperty TimerProperty = DependencyProperty.RegisterAttached("Timer", typeof(DispatcherTimer), typeof(DelayedLeaveBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Adds a handler of the delayed leave of the element, and has the element's mouse leave and enter
        /// start and stop its timer.
        /// </summary>
        public static void AddDelayedLeaveEventHandler(UIElement element, RoutedEventHandler handler)
        {
            element.AddHandler(DelayedLeaveEvent, handler);
            if (element.GetValue(TimerProperty) == null)
            {
                GetTimer(element);
                element.MouseLeave += (sender, e) => StartTimer(element);
                element.MouseEnter += (sender, e) => StopTimer(element);
            }
        }

        /// <summary>
        /// Starts, or starts again, the element's delayed leave timer.
        /// </summary>
        public static void StartTimer(UIElement element)
        {
            var timer = GetTimer(element);
            timer.Stop();
            timer.Start();
        }

        /// <summary>
        /// Stops the element's delayed leave timer, so no delayed leave is raised.
        /// </summary>
        public static void StopTimer(UIElement element)
        {
            GetTimer(element).Stop();
        }

        private static DispatcherTimer GetTimer(UIElement element)
        {
            var timer = (DispatcherTimer)element.GetValue(TimerProperty);
            if (timer == null)
            {
                timer = new DispatcherTimer(DispatcherPriority.Normal, element.Dispatcher) { Interval = Delay };
                timer.Tick += (sender, e) =>
                {
                    timer.Stop();
                    element.RaiseEvent(new RoutedEventArgs(DelayedLeaveEvent, element));
                };
                element.SetValue(TimerProperty, timer);
            }

            return timer;
        }
    }
}
