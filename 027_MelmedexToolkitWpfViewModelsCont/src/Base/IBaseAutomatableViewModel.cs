namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// An automatable view-model.
    /// </summary>
    public interface IBaseAutomatableViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets automation identifier.
        /// </summary>
        string AutomationId { get; set; }
    }
}
