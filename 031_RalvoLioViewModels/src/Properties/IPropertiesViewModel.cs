namespace RalvoLio.ViewModels.Properties
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents a view model for the properties window.
    /// </summary>
    public interface IPropertiesViewModel : IBaseViewModel
    {
        /// <summary>
        /// The property groups in the window.
        /// </summary>
        ObservableCollection<IPropertyGroupViewModel> Groups { get; }
    }
}
