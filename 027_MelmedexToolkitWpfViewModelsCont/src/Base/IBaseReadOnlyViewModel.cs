namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// A read only view-model interface.
    /// </summary>
    public interface IBaseReadOnlyViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets property indicating whether control is read only.
        /// </summary>
        bool ReadOnly { get; set; }
    }
}
