namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// An deselectable view-model interface.
    /// </summary>
    public interface IBaseDeselectViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets indication of whether item can be de-selected.
        /// </summary>
        bool CanDeselect { get; set; }
    }
}
