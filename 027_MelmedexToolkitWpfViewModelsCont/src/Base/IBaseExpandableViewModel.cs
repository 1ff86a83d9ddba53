namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// An expandable view-model interface.
    /// </summary>
    public interface IBaseExpandableViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets property indicating whether control is expanded.
        /// </summary>
        bool Expanded { get; set; }
    }
}
