using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls.Behaviors
{
    /// <summary>
    /// The sizing of a scope of elements that share their size.
    /// </summary>
    public static class SizeScopeBehavior
    {
        /// <summary>
        /// Raised (bubbling) by an element whose size may have changed without a SizeChanged event, so that the scope
        /// it is in sizes its elements again.
        /// </summary>
        public static readonly RoutedEvent RefreshEvent = EventManager.RegisterRoutedEvent("Refresh", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(SizeScopeBehavior));
    }
}
