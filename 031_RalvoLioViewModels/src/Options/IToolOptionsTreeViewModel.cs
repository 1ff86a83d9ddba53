namespace RalvoLio.ViewModels.Options
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Tool Options ViewModel used to define a tree.
    /// </summary>
    public interface IToolOptionsTreeViewModel : IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets the child nodes.
        /// </summary>
        ObservableCollection<IToolOptionsBaseViewModel> Nodes { get; }
    }
}
