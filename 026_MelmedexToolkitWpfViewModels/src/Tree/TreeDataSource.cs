using System;
using System.Collections;
using System.Collections.Generic;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Tree;

namespace Melmedex.Toolkit.Wpf.ViewModels.Tree
{
    /// <summary>
    /// Defines the tree data source view model base class.
    /// </summary>
    /// <typeparam name="T">The type of items to show in the tree.</typeparam>
    public abstract class TreeDataSource<T> : ViewModelBase, ITreeDataSource<T>
    {
        /// <summary>
        /// Each selection list is stored only as a reference; SetProperty compares that reference,
        /// so changing the contents of the same collection raises no change notification. Assign a
        /// new enumerable to refresh bindings.
        /// </summary>
        private IEnumerable _selection;
        private IEnumerable _preSelection;
        private IEnumerable _altSelection;
        private IEnumerable _doubleClickSelection;
        /// <summary>
        /// These three flags all start false, so selection, alternate selection and double click
        /// selection stay off until a caller turns them on.
        /// </summary>
        private bool _isSelectionEnabled;
        private bool _isAltSelectionEnabled;
        private bool _isDoubleClickSelectionEnabled;

        /// <summary>
        /// Occurs when the source needs to be rebuilded.
        /// </summary>
        public event TreeDataSourceUpdatedEventArgs<T>.TreeDataSourceUpdatedEventHandler SourceChanged;

        /// <summary>
        /// Occurs when the tree view needs to be scrolled.
        /// </summary>
        public event TreeDataRequestScrollEventArgs<T>.TreeDataRequestScrollEventHandler RequestScroll;

        /// <summary>
        /// Gets or sets the list of selected items.
        /// </summary>
        public virtual IEnumerable Selection
        {
            get => _selection;
            // Virtual so a derived source can check or translate the incoming selection. An
            // override that skips SetProperty also skips the change notification.
            set => SetProperty(ref _selection, value); 
        }

        /// <summary>
        /// Gets or sets the list of items selected when pressing ctrl key.
        /// </summary>
        public virtual IEnumerable AltSelection
        {
            get => _altSelection;
            // The same reference rule applies here: only a different enumerable instance notifies
            // listeners.
            set => SetProperty(ref _altSelection, value);
        }

        /// <summary>
        /// Gets or sets the list of pre-selected nodes.
        /// </summary>
        public virtual IEnumerable PreSelection
        {
            get => _preSelection;
            // Null is accepted and stored as is, and readers of PreSelection must handle it.
            set => SetProperty(ref _preSelection, value);
        }

        /// <summary>
        /// Gets or sets the list of nodes that were selected during the last double click.
        /// </summary>
        public virtual IEnumerable DoubleClickSelection
        {
            get => _doubleClickSelection;
            // This holds the nodes from the most recent double click only; each new assignment
            // replaces the previous list.
            set => SetProperty(ref _doubleClickSelection, value);
        }

        /// <summary>
        /// Gets or sets the boolean indicating whether the tree view selection is enabled or not.
        /// </summary>
        public bool IsSelectionEnabled
        {
            get => _isSelectionEnabled; 
            // The setter only records the flag. The view bound to this source decides what the
            // flag changes.
            set => SetProperty(ref _isSelectionEnabled, value);
        }

        /// <summary>
        /// Gets or sets the boolean indicating whether the tree view secondary selection is enabled or not.
        /// </summary>
        public bool IsAltSelectionEnabled
        {
            get => _isAltSelectionEnabled;
            set => SetProperty(ref _isAltSelectionEnabled, value);
        }
        
        /// <summary>
        /// Gets or sets the boolean indicating whether the tree view double click selection is enabled or not.
        /// </summary>
        public bool IsDoubleClickSelectionEnabled
        {
            get => _isDoubleClickSelectionEnabled;
            set => SetProperty(ref _isDoubleClickSelectionEnabled, value);
        }

        /// <summary>
        /// Returns the child node at a specified index.
        /// </summary>
        /// <param name="parent">The parent node.</param>
        /// <param name="index">The index.</param>
        public abstract T GetChild(T parent, int index);

        /// <summary>
        /// Returns the number of children the specified node has.
        /// </summary>
        /// <param name="parent">The parent node.</param>
        public abstract int GetChildCount(T parent);

        /// <summary>
        /// Returns the specified whether the node is expanded or not.
        /// </summary>
        /// <param name="node">The parent node.</param>
        public abstract bool GetExpanded(T node);

        /// <summary>
        /// Returns the option context menu base view model that will be used when the specified node is displayed.
        /// </summary>
        /// <remarks>
        /// When the function is called, the old view model is provided as a way to reuse objects.
        /// </remarks>
        /// <param name="node">The tree node.</param>
        /// <param name="oldItem">The old context menu view model created before.</param>
        public abstract IOptionBaseViewModel GetItem(T node, IOptionBaseViewModel oldItem);

        /// <summary>
        /// Returns the root node as a specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public abstract T GetRoot(int index);

        /// <summary>
        /// Returns the number of root nodes the tree view has.
        /// </summary>
        public abstract int GetRootCount();

        /// <summary>
        /// Sets the specified node expanded or not.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="value">The boolean indicating whether the node is expanded or not.</param>
        public abstract void SetExpanded(T node, bool value);

        /// <summary>
        /// Detach the specified node from the tree.
        /// </summary>
        /// <param name="source">The node.</param>
        public virtual void Detach(T source)
        {
            // The base class supports no structural edits. A derived source that allows any drop
            // must override the matching move method, or the move throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns a boolean indicating whether a <paramref name="source"/> node can be
        /// moved to a <paramref name="target"/> node.
        /// </summary>
        /// <param name="target">The parent node.</param>
        /// <param name="source">The source node.</param>
        public virtual bool CanDrop(T target, T source)
        {
            // Returning false by default keeps the view from offering a drop, so the throwing Drop
            // is not reached unless CanDrop is overridden alone.
            return false;
        }

        /// <summary>
        /// Moves a <paramref name="source"/> node to a <paramref name="target"/> node.
        /// </summary>
        /// <param name="target">The parent node.</param>
        /// <param name="source">The source node.</param>
        public virtual void Drop(T target, T source)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns a boolean indicating whether a <paramref name="source"/> node can be
        /// moved before a <paramref name="target"/> node.
        /// </summary>
        /// <param name="target">The target node.</param>
        /// <param name="source">The source node.</param>
        public virtual bool CanDropBefore(T target, T source)
        {
            // Defaults to false for the same reason as CanDrop; override it together with
            // DropBefore.
            return false;
        }

        /// <summary>
        /// Moves a <paramref name="source"/> node before a <paramref name="target"/> node.
        /// </summary>
        /// <param name="target">The target node.</param>
        /// <param name="source">The source node.</param>
        public virtual void DropBefore(T target, T source)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns a boolean indicating whether a <paramref name="source"/> node can be
        /// moved after a <paramref name="target"/> node.
        /// </summary>
        /// <param name="target">The target node.</param>
        /// <param name="source">The source node.</param>
        public virtual bool CanDropAfter(T target, T source) 
        {
            // Defaults to false for the same reason as CanDrop; override it together with
            // DropAfter.
            return false;
        }

        /// <summary>
        /// Moves a <paramref name="source"/> node after a <paramref name="target"/> node.
        /// </summary>
        /// <param name="target">The target node.</param>
        /// <param name="source">The source node.</param>
        public virtual void DropAfter(T target, T source)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns a boolean indicating whether a <paramref name="node"/> meets the search criteria.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="searchString">The search string.</param>
        public virtual bool MeetsSearchCriteria(T node, string searchString)
        {
            // Every node matches by default, so a search filters nothing until this is overridden.
            // The search string may be empty or null.
            return true;
        }

        /// <summary>
        /// Raises the SourceChanged event.
        /// </summary>
        protected void RaiseSourceChanged(TreeDataSourceUpdatedEventArgs<T> e)
        {
            // Copying the handler through ?. means a source with no subscribers raises nothing and
            // does not throw.
            SourceChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the RequestScroll event.
        /// </summary>
        protected void RaiseRequestScroll(TreeDataRequestScrollEventArgs<T> e)
        {
            // Derived classes call this to ask the view to scroll. It has no effect when no view
            // has subscribed.
            RequestScroll?.Invoke(this, e);
        }

        /// <summary>
        /// Gets the tree view menu.
        /// </summary>
        /// <returns>The enumerable of <see cref="IOptionContextMenuBaseViewModel"/>.</returns>
        public virtual IEnumerable<IOptionContextMenuBaseViewModel> GetMenu()
        {
            // A new empty list is returned on each call, so the view always gets a non-null menu,
            // and callers may change the list without touching shared state.
            return new List<IOptionContextMenuBaseViewModel>();
        }
    }
}
