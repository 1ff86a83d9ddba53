using System;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Wrapper class to allow info to be associated with the ValidationChanged and ValueChanged events.
    /// </summary>
    public class InputValueChangedEventArgs : EventArgs
    {
        private readonly object input;

        /// <summary>
        /// The input is kept as a plain object, so the receiver decides how to cast it.
        /// </summary>
        public InputValueChangedEventArgs(object input)
        {
            this.input = input;
        }

        public object Source
        {
            get
            {
                return input;
            }
        }
    }
}
