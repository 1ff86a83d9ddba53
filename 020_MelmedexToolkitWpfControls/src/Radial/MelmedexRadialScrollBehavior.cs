using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// The scrolling of a radial list: the ScrollOffsetChanged event a <see cref="MelmedexRadialScrollPanel"/> raises when
    /// its items move around the wedge, and whether the mouse wheel scrolls the other way (InvertMouseWheel, inherited
    /// from the list by its panel).
    /// </summary>
    public static class MelmedexRadialScrollBehavior
    {
        /// <summary>
        /// Identifies the InvertMouseWheel attached property (inherited).
        /// </summary>
        public static readonly DependencyProperty InvertMouseWheelProperty = DependencyProperty.RegisterAttached("InvertMouseWheel", typeof(bool),
            typeof(MelmedexRadialScrollBehavior), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Raised (bubbling) by a radial scroll panel whose scroll offset changed.
        /// </summary>
        public static readonly RoutedEvent ScrollOffsetChangedEvent = EventManager.RegisterRoutedEvent("ScrollOffsetChanged", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(MelmedexRadialScrollBehavior));

        public static bool GetInvertMouseWheel(DependencyObject element) => (bool)element.GetValue(InvertMouseWheelProperty);

        public static void SetInvertMouseWheel(DependencyObject element, bool value) => element.SetValue(InvertMouseWheelProperty, value);

        public static void AddScrollOffsetChangedHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.AddHandler(ScrollOffsetChangedEvent, handler);
        }

        public static void RemoveScrollOffsetChangedHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.RemoveHandler(ScrollOffsetChangedEvent, handler);
        }
    }
}
