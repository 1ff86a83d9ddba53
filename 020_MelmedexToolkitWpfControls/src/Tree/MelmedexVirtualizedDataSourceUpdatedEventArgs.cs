using System;

namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// Event data raised after the source changes; Item names the changed item and FullUpdate
    /// widens the refresh.
    /// </summary>
    public class MelmedexVirtualizedDataSourceUpdatedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// The item whose data changed.
        /// </summary>
        public T Item { get; set; }

        /// <summary>
        /// Gets or sets the indicator for a full update. When set to <see langword="false" /> (default), only updated items will be refreshed.
        /// </summary>
        public bool FullUpdate { get; set; }

        public delegate void TreeSourceUpdatedEventHandler(object sender, MelmedexVirtualizedDataSourceUpdatedEventArgs<T> e);
    }
}
