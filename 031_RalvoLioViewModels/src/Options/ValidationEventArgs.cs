using System;

namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Event arguments concerning option validators
    /// </summary>
    public class ValidationEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether the value is considered valid
        /// </summary>
        public bool IsValid = true;
    }
}
