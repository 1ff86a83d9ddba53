namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// A text view-model.
    /// </summary>
    public interface IBaseTextViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets text value of control.
        /// </summary>
        string Text { get; set; }
    }
}
