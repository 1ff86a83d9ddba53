namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;
    using System.Windows.Input;

    /// <summary>
    /// A value entry view-model.
    /// </summary>
    public interface IBaseValueEntryViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets command called when value is entered.
        /// </summary>
        ICommand ValueEnteredCommand { get; set; }
    }
}
