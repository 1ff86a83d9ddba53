using System;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// Event arguments that holds a change in a value.
    /// </summary>
    public class ValueChangedEventArgs<T>: EventArgs
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueChangedEventArgs{T}"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public ValueChangedEventArgs(T value)
        {
            // Set once here; the private setter keeps the value fixed after construction, so every
            // handler sees the same value.
            Value = value;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>The value.</value>
        public T Value { get; private set; }
        #endregion
    }
}
