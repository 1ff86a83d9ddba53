namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Tree
{
    using System;

    /// <summary>
    /// This is the event args for a request to scroll a tree data source item into view.
    /// </summary>
    /// <typeparam name="T">Type of item the event references.</typeparam>
    public class TreeDataRequestScrollEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TreeDataRequestScrollEventArgs{T}"/> class.
        /// </summary>
        /// <param name="item">Item to scroll into view.</param>
        public TreeDataRequestScrollEventArgs(T item)
        {
            // The item is stored as given and never checked, so a null or default item reaches
            // handlers unchanged. Handlers decide how to react to an item that is not present in
            // the tree.
            Item = item;
        }

        /// <summary>
        /// Gets data source item to scroll into view.
        /// </summary>
        public T Item { get; }

        /// <summary>
        /// Defines a delegate that handles requests to scroll a tree data source item into view.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e"><see cref="TreeDataRequestScrollEventArgs{T}"/> about the event.</param>
        public delegate void TreeDataRequestScrollEventHandler(object sender, TreeDataRequestScrollEventArgs<T> e);
    }

    /// <summary>
    /// This is the event args for an update of a tree data source.
    /// </summary>
    /// <typeparam name="T">Type of item the event references.</typeparam>
    public class TreeDataSourceUpdatedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Gets or sets item updated that raised the event.
        /// </summary>
        public T Item { get; set; }

        /// <summary>
        /// Gets or sets flag indicating if the backing data source caused a full update.
        /// </summary>
        public bool FullUpdate { get; set; }

        /// <summary>
        /// Defines a delegate that handles notifications of updates to a tree data source.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e"><see cref="TreeDataSourceUpdatedEventArgs{T}"/> about the event.</param>
        public delegate void TreeDataSourceUpdatedEventHandler(object sender, TreeDataSourceUpdatedEventArgs<T> e);
    }
}
