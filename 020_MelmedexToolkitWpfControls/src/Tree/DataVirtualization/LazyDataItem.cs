using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization
{
    /// <summary>
    /// Represents an item in the virtualized tree using empty placeholders for pending values.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal class LazyDataItem<T> : INotifyPropertyChanged, IMelmedexVirtualizedDataItem
    {
        /// <summary>
        /// Unlike the iterated item, each instance is bound to one node for its whole lifetime.
        /// </summary>
        private readonly T _node;
        private readonly IMelmedexVirtualizedDataSource<T> _source;
        private readonly Action _callback;

        private object _viewModel;

        private LazyDataItem()
        {
        }

        /// <summary>
        /// Initializes a new <see cref="LazyDataItem{T}"/> instance, based on an <paramref name="node"/> and its
        /// corresponding <paramref name="source"/>.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="source"></param>
        public LazyDataItem(T node, IMelmedexVirtualizedDataSource<T> source)
        {
            _node = node;
            _source = source;
            // A weak handler is used so the source does not keep every created item alive. New
            // items are made on each child enumeration.
            WeakEventManager<IMelmedexVirtualizedDataSource<T>, MelmedexVirtualizedDataSourceUpdatedEventArgs<T>>.AddHandler(_source, nameof(_source.SourceChanged), SourceUpdated);
        }

        /// <summary>
        /// Initializes a new <see cref="LazyDataItem{T}"/> instance, based on a <paramref name="node"/> and its
        /// corresponding <paramref name="source"/> and invokes the <paramref name="callback"/> if required.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="source"></param>
        /// <param name="callback"></param>
        public LazyDataItem(T node, IMelmedexVirtualizedDataSource<T> source, Action callback) : this(node, source)
        {
            // The callback is assigned after the chained constructor has already registered the
            // source handler.
            _callback = callback;
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the underlying ID for this item, which is represented by <see cref="Node"/>.
        /// </summary>
        public object Id => _node;

        public bool IsExpanded
        {
            get => _source.GetExpanded(_node);
            set
            {
                if (_source.GetExpanded(_node) != value)
                {
                    _source.SetExpanded(_node, value);
                    // Children is raised alongside IsExpanded so bindings re-read the child list
                    // after the state changes.
                    _callback?.Invoke();

                    // Immediate notification
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Children)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsExpanded)));
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="T"/> instance underlying this <see cref="LazyDataItem{T}"/>.
        /// </summary>
        protected T Node => _node;

        /// <summary>
        /// Gets the callback function passed at the time of instantiation.
        /// </summary>
        protected Action Callback => _callback;

        /// <summary>
        /// Gets the underlying <see cref="IMelmedexVirtualizedDataSource{T}"/> instance.
        /// </summary>
        protected IMelmedexVirtualizedDataSource<T> Source => _source;

        /// <inheritdoc />
        public IEnumerable<IMelmedexVirtualizedDataItem> Children => GetItemsSource();

        /// <inheritdoc />
        public object ViewModel
        {
            get
            {
                // The view model is fetched once, with no previous view model. If GetItem returns
                // null, it is requested again on the next read.
                if (_viewModel == null)
                {
                    _viewModel = _source.GetItem(_node, null);
                }
                return _viewModel;
            }
        }

        /// <summary>
        /// Gets the <see cref="IMelmedexVirtualizedDataItem"/> source data for this item. This can be overridden in derived classes.
        /// </summary>
        /// <returns></returns>
        protected virtual IEnumerable<IMelmedexVirtualizedDataItem> GetItemsSource()
        {
            // The count is read once at the start. Every enumeration creates fresh child items
            // rather than caching them.
            int count = _source.GetChildCount(_node);
            for (int i = 0; i < count; i++)
            {
                yield return new LazyDataItem<T>(_source.GetChild(_node, i), _source, _callback);
            }
        }

        private void SourceUpdated(object sender, MelmedexVirtualizedDataSourceUpdatedEventArgs<T> e)
        {
            // Full updates are ignored here. Only events naming this item's node refresh Children
            // and IsExpanded.
            if (!e.FullUpdate && Equals(e.Item, _node))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Children)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsExpanded)));
            }
        }

        /// <inheritdoc />
        public void Detach()
        {
            _source.Detach(_node);
        }

        /// <inheritdoc />
        public bool CanDrop(IMelmedexVirtualizedDataItem item)
        {
            // A target whose Id is not a T, including null, cannot receive a drop.
            if (item.Id is T node)
            {
                return _source.CanDrop(_node, node);
            }
            return false;
        }

        /// <inheritdoc />
        public void Drop(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                _source.Drop(_node, node);
            }
        }

        /// <inheritdoc />
        public bool CanDropBefore(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                return _source.CanDropBefore(_node, node);
            }
            return false;
        }

        /// <inheritdoc />
        public void DropBefore(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                _source.DropBefore(_node, node);
            }
        }

        /// <inheritdoc />
        public bool CanDropAfter(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                return _source.CanDropAfter(_node, node);
            }
            return false;
        }

        /// <inheritdoc />
        public void DropAfter(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                _source.DropAfter(_node, node);
            }
        }
    }
}
