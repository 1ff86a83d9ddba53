namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// A focusable view-model interface.
    /// </summary>
    public interface IBaseFocusableViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when focusable control should take focus.
        /// </summary>
        event EventHandler Focus;

        /// <summary>
        /// Gets or sets property indicating whether to automatically focus control upon load.
        /// </summary>
        bool AutoFocus { get; set; }

        /// <summary>
        /// Raises <see cref="Focus"/> event.
        /// </summary>
        void RaiseFocusEvent();
    }
}
