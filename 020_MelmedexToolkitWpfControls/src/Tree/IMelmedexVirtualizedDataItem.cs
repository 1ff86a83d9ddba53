namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// A row of a virtualized tree: wraps one node of an <see cref="IMelmedexVirtualizedDataSource{T}"/> and
    /// passes drag-and-drop requests on to the source.
    /// </summary>
    public interface IMelmedexVirtualizedDataItem
    {
        /// <summary>
        /// Gets the view model the row shows.
        /// </summary>
        object ViewModel { get; }

        /// <summary>
        /// Gets the identity of the row's node.
        /// </summary>
        object Id { get; }

        /// <summary>
        /// Gets whether <paramref name="item"/> can be dropped onto this row.
        /// </summary>
        bool CanDrop(IMelmedexVirtualizedDataItem item);

        /// <summary>
        /// Drops <paramref name="item"/> onto this row.
        /// </summary>
        void Drop(IMelmedexVirtualizedDataItem item);

        /// <summary>
        /// Gets whether <paramref name="item"/> can be dropped before this row.
        /// </summary>
        bool CanDropBefore(IMelmedexVirtualizedDataItem item);

        /// <summary>
        /// Drops <paramref name="item"/> before this row.
        /// </summary>
        void DropBefore(IMelmedexVirtualizedDataItem item);

        /// <summary>
        /// Gets whether <paramref name="item"/> can be dropped after this row.
        /// </summary>
        bool CanDropAfter(IMelmedexVirtualizedDataItem item);

        /// <summary>
        /// Drops <paramref name="item"/> after this row.
        /// </summary>
        void DropAfter(IMelmedexVirtualizedDataItem item);

        /// <summary>
        /// Detaches the row's node from its parent.
        /// </summary>
        void Detach();
    }
}
