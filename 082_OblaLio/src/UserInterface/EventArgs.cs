using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// This is the concrete class that gets used in the PreValidateInput event <see cref="IOption.PreValidateInput"/> and <see cref="IDeclaredInput.PreValidateInput"/>.
    /// Users of this class should know that this class can be subclassed for stronger typed values as returned from the other events.
    /// </summary>
    public class PreValidationEventArgs : EventArgs
    {
        /// <summary>
        /// ForceValueChanged starts as false, and IsUserModified starts as null, meaning unknown.
        /// </summary>
        public PreValidationEventArgs(string newValue)
        {
            NewValue = newValue;
            // Handlers set ForceValueChanged to true to report a value change even when the text
            // itself is the same.
            ForceValueChanged = false;
        }

        /// <summary>
        /// This is set to true by the UI implementation or other users of the API
        /// to indicate that some value has changed on the values panel.
        /// </summary>
        public bool ForceValueChanged
        {
            get;
            set;
        }

        /// <summary>
        /// The new value of the input as text.
        /// </summary>
        public string NewValue { get; set; }

        /// <summary>
        /// Set to true if this value was user modified.
        /// </summary>
        public bool? IsUserModified { get; set; }
    }

    /// <summary>
    /// Event arguments to handle expression validation
    /// </summary>
    public class ExpressionPreValidationEventArgs : EventArgs
    {
        /// <summary>
        /// IsValid starts as true, so the input counts as valid unless a handler sets it to false.
        /// </summary>
        public ExpressionPreValidationEventArgs(string newValue)
        {
            NewValue = newValue;
            ForceValueChanged = false;
            IsValid = true;
        }

        /// <summary>
        /// This is set to true by the UI implementation or other users of the API
        /// to indicate that some value has changed on the values panel.
        /// </summary>
        public bool ForceValueChanged
        {
            get;
            set;
        }

        /// <summary>
        /// The new value of the input as text.
        /// </summary>
        public string NewValue { get; set; }

        /// <summary>
        /// Set to true if this value was user modified.
        /// </summary>
        public bool? IsUserModified { get; set; }

        /// <summary>
        /// True when the input value is valid.
        /// If the value is not valid then NewValue shouldn't be used.
        /// </summary>
        public bool IsValid { get; set; }
    }
}
