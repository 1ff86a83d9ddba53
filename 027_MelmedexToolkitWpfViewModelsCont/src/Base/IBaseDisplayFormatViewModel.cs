namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Interface for view models that require conversion functions for display values.
    /// </summary>
    public interface IBaseDisplayFormatViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the format for converting numeric display values to string values.
        /// </summary>
        IFormatProvider DisplayValueFormat { get; set; }
    }
}
