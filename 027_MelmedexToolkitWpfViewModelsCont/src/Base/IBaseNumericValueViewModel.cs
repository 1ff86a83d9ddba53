namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// A numeric value view-model.
    /// </summary>
    public interface IBaseNumericValueViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets value of control.
        /// </summary>
        double Value { get; set; }
    }
}
