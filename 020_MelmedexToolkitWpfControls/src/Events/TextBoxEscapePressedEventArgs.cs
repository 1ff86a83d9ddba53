using System.Windows;

namespace Melmedex.Toolkit.Wpf.Extensions.Events
{
    /// <summary>
    /// Provides data for an escape pressed event.
    /// </summary>
    /// <param name="routedEvent">The routed event.</param>
    /// <param name="isRevertingValue">Indicates whether it is reverting the value.</param>
    public class TextBoxEscapePressedEventArgs(
        RoutedEvent routedEvent,
        bool isRevertingValue) : RoutedEventArgs(routedEvent)
    {
        /// <summary>
        /// Indicates whether it is reverting the value.
        /// </summary>
        public bool IsRevertingValue { get; } = isRevertingValue;
    }

    /// <summary>
    /// Represents a method that will handle an escape pressed event when it occurs.
    /// </summary>
    public delegate void TextBoxEscapePressedEventHandler(
        object sender,
        TextBoxEscapePressedEventArgs e);
}
