using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Provides the old and new value for a value changed event.
    /// </summary>
    [Serializable]
    public class ValueChangedEventArgs<T> : EventArgs
	{
		/// <summary>
		/// Both values are fixed at construction, so a handler sees the same pair however many
		/// times it reads them.
		/// </summary>
		private readonly T oldValue;
		private readonly T newValue;

        /// <summary/>
        public ValueChangedEventArgs(T oldValue, T newValue)
		{
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		/// <summary>
		/// The value being replaced
		/// </summary>
		public T OldValue { get { return this.oldValue; } }

		/// <summary>
		/// The new value.
		/// </summary>
		public T NewValue { get { return this.newValue; } }
	}
}
