namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An edit text view-model interface.
    /// </summary>
    public interface IBaseEditTextViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets edit mode of control.
        /// </summary>
        OptionTextBoxEditMode EditMode { get; set; }

        /// <summary>
        /// Gets or sets property indicating whether control can be manually edited.
        /// </summary>
        bool CanEditText { get; set; }
    }
}
