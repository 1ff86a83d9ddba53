using System;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Wrapper over the PreValidationEventArgs class, to allow more information to be provided for the event source.
    /// Useful in Dynamic panels where we don't have direct references to the <see cref="IOption"/>s for all items.
    /// </summary>
    public class InputPreValidationEventArgs : EventArgs
    {
        private readonly object input;
        private readonly PreValidationEventArgs args;

        /// <summary>
        /// Neither argument is checked, so Source and OriginalArgs may be null.
        /// </summary>
        public InputPreValidationEventArgs(object input, PreValidationEventArgs args)
        {
            this.input = input;
            this.args = args;
        }

        /// <summary>
        /// The original arguments, which may have been modified by previous delegates.
        /// </summary>
        public PreValidationEventArgs OriginalArgs
        {
            get
            {
                return args;
            }
        }

        /// <summary>
        /// The object that raised the original event. Consumers cast it, and the group builder uses
        /// "as IOption", so a non-option source becomes null.
        /// </summary>
        public object Source
        {
            get
            {
                return input;
            }
        }
    }
}
