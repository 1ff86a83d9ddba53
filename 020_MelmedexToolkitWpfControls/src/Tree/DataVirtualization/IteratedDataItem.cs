using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization
{
    /// <summary>
    /// Represents a data item that stores information about the current tree node.
    /// In contrast to <see cref="LazyDataItem{T}"/>, this version is intended to
    /// be reused between iterations, hence it does not have to allocate additional items on the heap.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class IteratedDataItem<T> : INotifyPropertyChanged, IMelmedexIteratedDataItem, IMelmedexVirtualizedDataItem
    {
        private readonly IMelmedexVirtualizedDataSource<T> _source;
        private readonly Action _callback;

        private object _viewModel;
        private object _id;
        private T _node;
        private int _level;
        private bool _isExpandable;
        private int _visualIndex;

        /// <summary>
        /// Initializes a new <see cref="IteratedDataItem{T}"/> instance based on a <see cref="IMelmedexVirtualizedDataSource{T}"/> and a
        /// callback function that should be invoked when something changes.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="callback"></param>
        public IteratedDataItem(IMelmedexVirtualizedDataSource<T> source, Action callback)
        {
            _source = source;
            _callback = callback;
        }

        /// <summary>
        /// Initializes a new <see cref="IteratedDataItem{T}"/> instance based on the <paramref name="path"/> provided. 
        /// </summary>
        /// <param name="source"></param>
        /// <param name="path"></param>
        /// <param name="callback"></param>
        public IteratedDataItem(IMelmedexVirtualizedDataSource<T> source, List<int> path, Action callback)
            : this(source, callback)
        {
            Update(path);
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the current item expansion state and updates the data source.
        /// </summary>
        public bool IsExpanded
        {
            // The expansion state has no field here. It is read from the source by node, so after
            // Update it follows the new node.
            get => _source.GetExpanded(_node);
            set
            {
                // The value is compared first so that setting the current state does not invoke
                // the callback or raise a notification.
                if (_source.GetExpanded(_node) != value)
                {
                    // The source is updated before the callback and the event, so handlers already
                    // read the new state.
                    _source.SetExpanded(_node, value);
                    _callback?.Invoke();
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsExpanded)));
                }
            }
        }

        /// <summary>
        /// Gets the node associated with the current item.
        /// </summary>
        public T Node => _node;

        /// <summary>
        /// Gets the underlying view model.
        /// </summary>
        public object ViewModel
        {
            get => _viewModel;
            set => SetProperty(ref _viewModel, value);
        }

        /// <summary>
        /// Gets the children collection.
        /// </summary>
        public IEnumerable<IMelmedexVirtualizedDataItem> Children => Enumerable.Empty<IMelmedexVirtualizedDataItem>();

        /// <summary>
        /// Gets the identifier of the underlying node.
        /// </summary>
        public object Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        /// <summary>
        /// Gets the depth level of the item.
        /// </summary>
        public int Level
        {
            get => _level;
            set => SetProperty(ref _level, value);
        }

        /// <summary>
        /// Gets the expandable state of the underlying node.
        /// </summary>
        public bool IsExpandable
        {
            get => _isExpandable;
            set => SetProperty(ref _isExpandable, value);
        }

        /// <summary>
        /// Gets or sets the global zero-based visual index of the item.
        /// </summary>
        public int VisualIndex
        {
            // Update never touches VisualIndex, so a reused item keeps its old index until the
            // caller sets it.
            get => _visualIndex;
            set => SetProperty(ref _visualIndex, value);
        }

        /// <summary>
        /// Updates the current item based on the <paramref name="path"/> provided. If the path could not be walked,
        /// an exception is thrown.
        /// </summary>
        /// <param name="path"></param>
        public void Update(List<int> path)
        {
            T node = _source.GetNode(path);
            // The level is the path length minus one. For example, [4] gives level 0 and [4, 1, 2]
            // gives level 2.
            int level = path.Count - 1;
            Update(node, level);
        }

        /// <summary>
        /// Updates the current item based on an explicit node and an explicit depth level.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="level"></param>
        public void Update(T node, int level)
        {
            // The view model is re-fetched only when there is none yet or the node changed. The
            // old view model is handed to GetItem along with the new node. The null check on _node
            // keeps Equals from being called on null.
            if (ViewModel == null || _node == null || !_node.Equals(node))
            {
                _node = node;
                ViewModel = _source.GetItem(_node, ViewModel);
            }
            // The node itself is the Id, which lets the drop methods recover it with "item.Id is
            // T".
            Id = _node;
            Level = level;
            // A node is expandable only when the source reports at least one child. Zero children
            // leaves it non-expandable.
            IsExpandable = _source.GetChildCount(_node) > 0;

            // Property change notification for expansion state.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsExpanded)));
        }

        /// <summary>
        /// Sets a pass-by-reference value and raises an event to notify the change based on the property name provided.
        /// </summary>
        /// <typeparam name="FieldType"></typeparam>
        /// <param name="member"></param>
        /// <param name="value"></param>
        /// <param name="propertyName"></param>
        protected virtual void SetProperty<FieldType>(ref FieldType member, FieldType value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The static Equals handles null on either side. The event is raised only on a real
            // change, with the caller's property name.
            if (!Equals(member, value))
            {
                member = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Determines whether the current node can be dropped onto the <paramref name="item"/> provided.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool CanDrop(IMelmedexVirtualizedDataItem item)
        {
            // Any Id that is not a T, including null, yields false. This item's node is the one
            // being moved, and the item's node is the target.
            if (item.Id is T node)
            {
                return _source.CanDrop(_node, node);
            }
            return false;
        }

        /// <summary>
        /// Drops the current node onto the <paramref name="item"/> provided.
        /// </summary>
        /// <param name="item"></param>
        public void Drop(IMelmedexVirtualizedDataItem item)
        {
            // When the target Id is not a T, the drop is silently ignored.
            if (item.Id is T node)
            {
                _source.Drop(_node, node);
            }
        }

        /// <summary>
        /// Determines whether the current node can be dropped before the <paramref name="item"/> provided.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool CanDropBefore(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                return _source.CanDropBefore(_node, node);
            }
            return false;
        }

        /// <summary>
        /// Drops the current node before the <paramref name="item"/> provided.
        /// </summary>
        /// <param name="item"></param>
        public void DropBefore(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                _source.DropBefore(_node, node);
            }
        }

        /// <summary>
        /// Determines whether the current node can be dropped after the <paramref name="item"/> provided.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool CanDropAfter(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                return _source.CanDropAfter(_node, node);
            }
            return false;
        }

        /// <summary>
        /// Drops the current node after the <paramref name="item"/> provided.
        /// </summary>
        /// <param name="item"></param>
        public void DropAfter(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                _source.DropAfter(_node, node);
            }
        }

        /// <summary>
        /// Detaches the current node from its parent.
        /// </summary>
        public void Detach()
        {
            // The source decides how the node is detached; this item keeps pointing at the same
            // node afterwards.
            _source.Detach(_node);
        }
    }
}
