using System;
using System.Collections.Generic;

namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// The data behind a virtualized tree: nodes of type <typeparamref name="T"/>, reached by index from the
    /// roots or by path (the child indices from a root down), with their expanded state, view models and
    /// drag-and-drop.
    /// </summary>
    /// <typeparam name="T">The node type.</typeparam>
    public interface IMelmedexVirtualizedDataSource<T>
    {
        /// <summary>
        /// Occurs after the source changed.
        /// </summary>
        event MelmedexVirtualizedDataSourceUpdatedEventArgs<T>.TreeSourceUpdatedEventHandler SourceChanged;

        /// <summary>
        /// Occurs when the source asks the tree to scroll to a node.
        /// </summary>
        event MelmedexVirtualizedDataSourceRequestScrollEventArgs<T>.RequestScrollEventHandler RequestScroll;

        /// <summary>
        /// Gets the number of root nodes.
        /// </summary>
        int GetRootCount();

        /// <summary>
        /// Gets the root node at <paramref name="index"/>.
        /// </summary>
        T GetRoot(int index);

        /// <summary>
        /// Gets the number of children of <paramref name="node"/>.
        /// </summary>
        int GetChildCount(T node);

        /// <summary>
        /// Gets the child of <paramref name="node"/> at <paramref name="index"/>.
        /// </summary>
        T GetChild(T node, int index);

        /// <summary>
        /// Gets whether <paramref name="node"/> is expanded.
        /// </summary>
        bool GetExpanded(T node);

        /// <summary>
        /// Gets whether <paramref name="node"/> matches the search text <paramref name="searchStr"/>.
        /// </summary>
        bool MeetsSearchCriteria(T node, string searchStr);

        /// <summary>
        /// Expands or collapses <paramref name="node"/>.
        /// </summary>
        void SetExpanded(T node, bool expanded);

        /// <summary>
        /// Gets the view model of <paramref name="node"/>; <paramref name="existing"/> is the one the row
        /// shows now (null the first time), which the source may update and return.
        /// </summary>
        object GetItem(T node, object existing);

        /// <summary>
        /// Gets whether <paramref name="item"/> can be dropped onto <paramref name="target"/>.
        /// </summary>
        bool CanDrop(T target, T item);

        /// <summary>
        /// Drops <paramref name="item"/> onto <paramref name="target"/>.
        /// </summary>
        void Drop(T target, T item);

        /// <summary>
        /// Gets whether <paramref name="item"/> can be dropped before <paramref name="target"/>.
        /// </summary>
        bool CanDropBefore(T target, T item);

        /// <summary>
        /// Drops <paramref name="item"/> before <paramref name="target"/>.
        /// </summary>
        void DropBefore(T target, T item);

        /// <summary>
        /// Gets whether <paramref name="item"/> can be dropped after <paramref name="target"/>.
        /// </summary>
        bool CanDropAfter(T target, T item);

        /// <summary>
        /// Drops <paramref name="item"/> after <paramref name="target"/>.
        /// </summary>
        void DropAfter(T target, T item);

        /// <summary>
        /// Detaches <paramref name="node"/> from its parent.
        /// </summary>
        void Detach(T node);
    }
}
