using System;
using System.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An option shown as a button.
    /// </summary>
    public interface IButtonOption : IOption, IDisposable
    {
        /// <summary>
        /// Gets or sets the image of the button
        /// </summary>
        Image Image { get; set; }

        /// <summary>
        /// Gets or sets whether the button is checked
        /// </summary>
        bool Checked { get; set; }
    }
}
