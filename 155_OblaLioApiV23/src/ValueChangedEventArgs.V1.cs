/*
 * Immutable event arguments carrying the value before and after a change; both are fixed in the
 * constructor through readonly fields and exposed by getter-only properties.
 */
using System;

namespace OblaLio.Api.V23
{
    /// <exclude/>
    [Serializable]
    public class ValueChangedEventArgs<T> : EventArgs
    {
        private readonly T oldValue;
        private readonly T newValue;

        /// <exclude/>
        public ValueChangedEventArgs(T oldValue, T newValue)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }
        /// <exclude/>
        public T OldValue
        {
            get
            {
                return this.oldValue;
            }
        }
        /// <exclude/>
        public T NewValue
        {
            get
            {
                return this.newValue;
            }
        }
    }
}
