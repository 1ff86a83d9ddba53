namespace RalvoLio.ViewModels.Selection
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Interface to Selection Groups Collection View Model.
    /// </summary>
    public interface ISelectionGroupsViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the selection groups.
        /// </summary>
        /// <value>The groups.</value>
        ObservableCollection<ISelectionGroupViewModel> Groups { get; }

        /// <summary>
        /// Saves the group with the specified group.
        /// </summary>
        /// <param name="group">The group.</param>
        void SaveGroup(ISelectionGroupViewModel group);

        /// <summary>
        /// Removes the group with the specified group.
        /// </summary>
        /// <param name="group">The group.</param>
        void RemoveGroup(ISelectionGroupViewModel group);
    }
}
