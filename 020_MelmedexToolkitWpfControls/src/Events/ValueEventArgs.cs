using System.Windows;

namespace Melmedex.Toolkit.Wpf.Extensions.Events
{
    /// <summary>
    /// Represents a generic class to handle a value event.
    /// </summary>
    /// <typeparam name="TValue">The value to handle.</typeparam>
    public class ValueEventArgs<TValue> : RoutedEventArgs
    {
        /// <summary>
        /// Initializes the <see cref="ValueEventArgs{TValue}"/> class with the value.
        /// </summary>
        /// <param name="value">The event value.</param>
        public ValueEventArgs(TValue value)
        {
            // Uses the parameterless RoutedEventArgs base, so RoutedEvent stays unset until the
            // raiser assigns it.
            Value = value;
        }

        /// <summary>
        /// Initializes the <see cref="ValueEventArgs{TValue}"/> class with event type and
        /// value.
        /// </summary>
        /// <param name="e">The event type.</param>
        /// <param name="value">The event value.</param>
        public ValueEventArgs(RoutedEvent e, TValue value) : base(e)
        {
            // Passes the routed event to the base so the arguments can be raised without setting
            // it later.
            Value = value;
        }

        /// <summary>
        /// Gets the value that is being handled in the event.
        /// </summary>
        public TValue Value { get; }
    }

    /// <summary>
    /// Represents a method that will handle the value event when it occurs.
    /// </summary>
    public delegate void ValueEventHandler<TValue>(object sender, ValueEventArgs<TValue> e);
}
