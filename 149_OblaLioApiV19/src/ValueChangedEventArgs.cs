using System;
using OblaLio.Api.V19.Extensibility;

namespace OblaLio.Api.V19
{
    /// <overloads>
    ///		<summary>
    ///		Provides data for changed events. 
    ///		</summary>
    /// </overloads>
    [Serializable]
    public class ValueChangedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Both values are fixed at construction, so handlers cannot alter what later handlers see.
        /// </summary>
        private readonly T oldValue;
        private readonly T newValue;

        /// <overloads>
        ///		<summary>
        ///		Initializes a new instance of ValueChangedEventArgs.
        ///		</summary>
        /// </overloads>
        /// <param name="oldValue">The value before the changed event occurred.</param>
        /// <param name="newValue">The value after the changed event occurred.</param>
        public ValueChangedEventArgs(T oldValue, T newValue)
        {
            // No comparison is made; the event may carry equal old and new values.
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        /// <summary>
        /// Gets the old value.
        /// </summary>
        public T OldValue
        {
            get { return oldValue; }
        }

        /// <summary>
        /// Gets the new value.
        /// </summary>
        public T NewValue
        {
            get { return newValue; }
        }
    }
}
