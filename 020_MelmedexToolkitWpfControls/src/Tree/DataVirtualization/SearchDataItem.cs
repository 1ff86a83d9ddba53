using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization
{
    /// <summary>
    /// Represents the search data item in the tree. It contains a reference to the specified node but also contains
    /// additional information such as levels, child information for later virtualisation purposes. This is potentially
    /// the only implementation that is required as it handles internal state while allowing for arbitrary node types
    /// and their additions/deletions and interactions with the data. The node can subsequently be mapped to a model
    /// via a callback and an external mapping function.
    /// </summary>
    internal class SearchDataItem<T> : INotifyPropertyChanged, IMelmedexIteratedDataItem, IMelmedexVirtualizedDataItem
    {
        /// <summary>
        /// Caches the data source responsible for providing all task mapping operations as well 
        /// as node expansion/tree-specific operations. In this particular implementation, the 
        /// nodes are represented as <see cref="List{T}"/>, acting as a path from the root of the 
        /// tree to the element. Node T is the last element in that list.
        /// </summary>
        private readonly IMelmedexVirtualizedDataSource<T> _source;

        /// <summary>
        /// Caches a callback mechanism to trigger updates. These will in turn lead to other updates
        /// throughout the tree. This is very often required to deal with updates of continuous streams
        /// (such as the Mechanical tree).
        /// </summary>
        private readonly System.Action _callback;

        /// <summary>
        /// Caches the actual view model that was mapped based on the current node within this data item
        /// and the provided callback in the constructor.
        /// </summary>
        private object _viewModel;

        /// <summary>
        /// Caches a unique id that represents this element within the tree. Very often this is the node
        /// itself but with the presence of the task-specific nodes there might also be transient elements
        /// within the tree which can be based on purely external information but are still being represented
        /// by this node.
        /// </summary>
        private object _id;

        /// <summary>
        /// Caches the actual node itself.This will be used in all data source communication, whenever a functionality
        /// such as <see cref="IMelmedexVirtualizedDataSource{T}.GetExpanded(T)"/> is called. Synchronisation of all of
        /// these states will be automatically handled within this item.
        /// </summary>
        private T _node;

        /// <summary>
        /// Caches the level within the three. This is the z-level of the expanded tree.
        /// </summary>
        private int _level;

        /// <summary>
        /// Caches whether or not this node has any child elements.
        /// </summary>
        private bool _isExpandable;

        /// <summary>
        ///  Caches the visual index. This index indicates the index in the tree, considering all of the elements
        ///  that are walked along the tree.
        /// </summary>
        private int _visualIndex;

        /// <summary>
        /// Initializes a new instance of <see cref="SearchDataItem{T}"/>.
        /// </summary>
        /// <param name="source">The virtualized data source for all communication with external data models.</param>
        /// <param name="callback">The callback to trigger update routines.</param>
        public SearchDataItem(IMelmedexVirtualizedDataSource<T> source, System.Action callback)
        {
            _source = source;
            _callback = callback;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SearchDataItem{T}"/>.
        /// </summary>
        /// <param name="source">The virtualized data source for all communication with external data models.</param>
        /// <param name="path">Describes the path from the top-level element to the element at hand, marked by reference.</param>
        /// <param name="callback">The callback to trigger update routines.</param>
        public SearchDataItem(IMelmedexVirtualizedDataSource<T> source, List<int> path, System.Action callback) : this(source, callback)
        {
            // This runs while _node still holds default(T) and ViewModel is still null, so the
            // first mapping always starts from a null view model.
            Update(path);
        }

        #region Properties

        /// <summary>
        /// Gets the actual node within this data item.
        /// </summary>
        public T Node => _node;


        /// <summary>
        /// Gets or sets whether or not the node is expanded.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return _source.GetExpanded(_node);
            }

            set
            {
                // The comparison is made against the source, not a cached value, so setting the
                // current state does nothing. The source is updated first, so the callback and the
                // PropertyChanged handlers both see the new state.
                if (_source.GetExpanded(_node) != value)
                {
                    _source.SetExpanded(_node, value);
                    // The callback is optional; a null callback is simply skipped.
                    _callback?.Invoke();
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsExpanded)));
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        public object ViewModel
        {
            get
            {
                return _viewModel;
            }
            set
            {
                SetProperty(ref _viewModel, value);
            }
        }

        /// <summary>
        /// Gets or sets the unique id.
        /// </summary>
        public object Id
        {
            get
            {
                return _id;
            }
            set
            {
                SetProperty(ref _id, value);
            }
        }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        public int Level
        {
            get
            {
                return _level;
            }
            set
            {
                SetProperty(ref _level, value);
            }
        }

        /// <summary>
        /// Gets or sets whether or not the node has child elements or not.
        /// </summary>
        public bool IsExpandable
        {
            get
            {
                return _isExpandable;
            }
            set
            {
                SetProperty(ref _isExpandable, value);
            }
        }

        /// <summary>
        /// Gets or sets the visual index based on the tree traversal.
        /// </summary>
        public int VisualIndex
        {
            get
            {
                return _visualIndex;
            }
            set
            {
                SetProperty(ref _visualIndex, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates this element by a definition of the path. The path is described by multiple indices
        /// where every element in the list refers to the index within the collection of child elements.
        /// The last element will refer to the actual node/index.
        /// </summary>
        public void Update(List<int> path)
        {
            var node = this._source.GetNode(path);
            // The level is derived from the depth of the path, so a top-level element is level 0.
            // For example, [3] gives 0 and [2, 0, 5] gives 2. An empty path would give -1.
            var level = path.Count - 1;

            Update(node, level);
        }

        /// <summary>
        /// Updates this element by the actual node and the level at hand.
        /// </summary>
        public void Update(T node, int level)
        {
            // The view model is re-mapped only when the node actually changes, so repeated updates
            // with the same node keep the existing view model. The current view model is handed to
            // the source along with the new node. On the first call, for a reference-type T, _node
            // is still null, so the mapping always runs.
            if (_node is null || !_node.Equals(node))
            {
                _node = node;
                ViewModel = this._source.GetItem(_node, ViewModel);
            }

            // Id is set to the node on every update. The drop methods depend on this, because they
            // recover the dragged node by casting the other item's Id back to T.
            Id = _node;
            Level = level;
            IsExpandable = this._source.GetChildCount(_node) > 0;

            // IsExpanded has no backing field; its state lives in the data source. It is raised on
            // every update so bindings re-read it when this item is reused for another node, even
            // if no cached property changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsExpanded)));
        }

        protected virtual void SetProperty<FieldType>(ref FieldType member, FieldType value, [CallerMemberName] string propertyName = null)
        {
            // object.Equals handles null on either side, and value-type fields are compared by
            // value. PropertyChanged is raised only when the stored value actually changes.
            if (!object.Equals(member, value))
            {
                member = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Drag & Drop

        #region CanDrop

        public bool CanDrop(IMelmedexVirtualizedDataItem item)
        {
            // Items whose Id is null or not a T are rejected here without consulting the source.
            // The same rule applies to every drop method below: the Can* checks return false and
            // the Drop* calls do nothing.
            if (item.Id is T node)
            {
                return _source.CanDrop(_node, node);
            }

            return false;
        }

        public void Drop(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                _source.Drop(_node, node);
            }
        }

        public bool CanDropBefore(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                return _source.CanDropBefore(_node, node);
            }

            return false;
        }

        public void DropBefore(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                _source.DropBefore(_node, node);
            }
        }

        public bool CanDropAfter(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                return _source.CanDropAfter(_node, node);
            }

            return false;
        }

        public void DropAfter(IMelmedexVirtualizedDataItem item)
        {
            if (item.Id is T node)
            {
                _source.DropAfter(_node, node);
            }
        }

        #endregion

        public void Detach()
        {
            // The node currently held by this item is detached, which is whichever node the last
            // Update assigned.
            _source.Detach(_node);
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
