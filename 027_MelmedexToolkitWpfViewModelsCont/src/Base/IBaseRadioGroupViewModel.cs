namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// A radio group view-model.
    /// </summary>
    public interface IBaseRadioGroupViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets radio group.
        /// </summary>
        string Group { get; set; }
    }
}
