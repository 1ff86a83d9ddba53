namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;
    using System.Windows.Input;

    /// <summary>
    /// A text entry view-model.
    /// </summary>
    public interface IBaseTextEntryViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets command called when text is entered.
        /// </summary>
        ICommand TextEnteredCommand { get; set; }
    }
}
