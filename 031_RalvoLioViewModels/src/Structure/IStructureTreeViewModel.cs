namespace RalvoLio.ViewModels.Structure
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Interface to Structure Tree View Model.
    /// </summary>
    public interface IStructureTreeViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the roots.
        /// </summary>
        /// <value>The roots.</value>
        ObservableCollection<IStructureTreeNodeViewModel> Roots { get; }
    }
}
