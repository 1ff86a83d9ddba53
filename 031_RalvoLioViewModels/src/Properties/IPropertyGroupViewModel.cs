namespace RalvoLio.ViewModels.Properties
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents a property group.
    /// </summary>
    public interface IPropertyGroupViewModel : IBaseViewModel
    {
        /// <summary>
        /// The properties in the group.
        /// </summary>
        ObservableCollection<IPropertyViewModel> Properties { get; }

        /// <summary>
        /// The name of the property group.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Determines if the group is expanded or collapsed.
        /// </summary>
        bool Expanded { get; set; }
    }
}
