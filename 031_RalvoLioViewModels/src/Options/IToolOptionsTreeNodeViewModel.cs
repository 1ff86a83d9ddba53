namespace RalvoLio.ViewModels.Options
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Tool Options ViewModel used to define a tree node.
    /// </summary>
    public interface IToolOptionsTreeNodeViewModel : IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets the header element.
        /// </summary>
        IToolOptionsBaseViewModel Header { get; }

        /// <summary>
        /// Gets the child nodes.
        /// </summary>
        ObservableCollection<IToolOptionsBaseViewModel> Nodes { get; }
    }
}
