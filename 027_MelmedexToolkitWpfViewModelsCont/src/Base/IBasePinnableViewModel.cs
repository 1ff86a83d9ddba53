namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// A pinnable view-model.
    /// </summary>
    public interface IBasePinnableViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets boolean indicating if pinnable control remain open.
        /// </summary>
        bool StaysOpen { get; set; }
    }
}
