namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// A selectable view-model interface.
    /// </summary>
    public interface IBaseSelectableViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets property indicating whether control is selected.
        /// </summary>
        bool Selected { get; set; }
    }
}
