using System;

namespace OblaLio
{
    /// <summary>
    /// Provides data for changed events: the value before and after the change.
    /// </summary>
    [Serializable]
    public class ValueChangedEventArgs<T> : EventArgs
    {
        private readonly T oldValue;
        private readonly T newValue;

        /// <param name="oldValue">The value before the changed event occurred.</param>
        /// <param name="newValue">The value after the changed event occurred.</param>
        public ValueChangedEventArgs(T oldValue, T newValue)
        {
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
