using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Defines an interface representing a list of recently opened documents
    /// </summary>
    public interface IRecentDocumentsViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the collection of commands for opening these documents
        /// </summary>
        ObservableCollection<ICommandViewModel> Commands { get; }
    }
}
