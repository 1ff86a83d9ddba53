namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Tree
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// Data source of a virtualized tree: the roots, children and expansion of its nodes of type
    /// <typeparamref name="T"/>, the option view model shown for a node, and the drag and drop
    /// rules between nodes.
    /// </summary>
    /// <typeparam name="T">Type of the nodes of the tree.</typeparam>
    public interface ITreeDataSource<T> : IBaseTreeDataSource
    {
        /// <summary>
        /// Raised when nodes of the tree changed (one item, or the whole tree).
        /// </summary>
        event TreeDataSourceUpdatedEventArgs<T>.TreeDataSourceUpdatedEventHandler SourceChanged;

        /// <summary>
        /// Raised when a node is to be scrolled into view.
        /// </summary>
        event TreeDataRequestScrollEventArgs<T>.TreeDataRequestScrollEventHandler RequestScroll;

        T GetChild(T parent, int index);

        int GetChildCount(T parent);

        bool GetExpanded(T node);

        /// <summary>
        /// Gets the view model shown for <paramref name="node"/>; <paramref name="oldItem"/> is the
        /// one shown before, which may be reused.
        /// </summary>
        IOptionBaseViewModel GetItem(T node, IOptionBaseViewModel oldItem);

        T GetRoot(int index);

        int GetRootCount();

        void SetExpanded(T node, bool value);

        /// <summary>
        /// Releases what the source holds for <paramref name="source"/> once the tree no longer shows it.
        /// </summary>
        void Detach(T source);

        bool CanDrop(T target, T source);

        void Drop(T target, T source);

        bool CanDropBefore(T target, T source);

        void DropBefore(T target, T source);

        bool CanDropAfter(T target, T source);

        void DropAfter(T target, T source);

        bool MeetsSearchCriteria(T node, string searchString);
    }
}
