using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An option shown as a check box.
    /// </summary>
    public interface ICheckBoxOption : IOption, IDisposable
    {
        /// <summary>
        /// Gets or sets whether the check box is checked
        /// </summary>
        bool Checked { get; set; }

        /// <summary>
        /// Occurs when the checked state changes
        /// </summary>
        event EventHandler CheckedChanged;
    }
}
