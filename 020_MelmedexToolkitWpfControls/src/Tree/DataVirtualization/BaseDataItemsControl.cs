/*
 * Extends the drag-drop items control so it can turn items into positions and back, and exposes
 * three commands (insert, drop, remove) that do the actual work by calling methods on the data
 * items in ItemsSource. GetParameter builds the (dragged DataContext, target index) tuple that the
 * drop and insert commands receive. GetIndex takes the position from the generated container, or
 * from VisualIndex for iterated items. The commands find items by running GetIndex over every
 * entry in ItemsSource, so only items that have a realized container can be matched.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization
{
    public class BaseDataItemsControl : MelmedexDragDropItemsControl
    {
        public BaseDataItemsControl()
        {
            // Each wrapper keeps a reference to this control and reads ItemsSource each time it
            // runs, so a replaced ItemsSource is picked up without recreating the commands.
            InsertItemCommand = new InsertItemCommandCapsule(this);
            DropItemCommand = new DropItemCommandCapsule(this);
            RemoveItemCommand = new DetachItemCommandCapsule(this);
        }

        /// <summary>
        /// Gets the index of the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        /// The item index. -1 no index was found.
        /// </returns>
        protected override int GetIndex(object item)
        {
            // Containers exist only for realized items, so an item that is scrolled out of a
            // virtualized panel gives null here and the method returns -1.
            var container = ItemContainerGenerator.ContainerFromItem(item);
            if (container is null)
            {
                return -1;
            }

            var index = ItemContainerGenerator.IndexFromContainer(container);

            // An iterated item's own position replaces the container index, but only after a
            // container exists, because the null check above runs first.
            if (item is IMelmedexIteratedDataItem iteratedItem)
            {
                index = iteratedItem.VisualIndex;
            }

            return index;
        }

        /// <summary>
        /// Gets the parameter for the drag and drop commands.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        /// <param name="after">if set to <c>true</c> [after].</param>
        /// <returns>The parameter.</returns>
        protected override Tuple<object, int> GetParameter(
            MelmedexDragDropItem source,
            MelmedexDragDropItem target,
            bool after)
        {
            // Example: a target at index 3 with after set to true gives 4, the slot just past the
            // target; with after false the index stays 3.
            var index = GetIndex(ItemContainerGenerator.ItemFromContainer(target));
            if (after)
            {
                index++;
            }

            // The dragged item's DataContext is sent rather than its container, so the commands
            // can test it against the data-item interface.
            return new Tuple<object, int>(source.DataContext, index);
        }

        /// <summary>
        /// Backs RemoveItemCommand: it takes an int index and detaches the item whose GetIndex
        /// matches that index.
        /// </summary>
        private class DetachItemCommandCapsule : ICommand
        {
            private readonly BaseDataItemsControl _items;

            internal DetachItemCommandCapsule(BaseDataItemsControl items)
            {
                _items = items;
            }

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                // The command is always enabled; a non-int parameter or an index that matches no
                // item just makes Execute do nothing.
                return true;
            }

            public void Execute(object parameter)
            {
                if (parameter is int index)
                {
                    // FirstOrDefault gives null when no item has the index, which the null check
                    // below handles.
                    var item = _items.ItemsSource
                        .Cast<IMelmedexVirtualizedDataItem>()
                        .FirstOrDefault(i => _items.GetIndex(i) == index);

                    item?.Detach();
                }
            }
        }

        /// <summary>
        /// Backs DropItemCommand: it drops the dragged item onto the item at the given index, and
        /// that target decides through CanDrop whether it accepts.
        /// </summary>
        private class DropItemCommandCapsule : ICommand
        {
            private readonly BaseDataItemsControl _items;

            internal DropItemCommandCapsule(BaseDataItemsControl items)
            {
                _items = items;
            }

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                // Both accepted shapes carry the dragged item first and the target index second;
                // the third element of the longer tuple is not read here.
                if (parameter is Tuple<object, int> param)
                {
                    var target = _items.ItemsSource
                        .Cast<IMelmedexVirtualizedDataItem>()
                        .FirstOrDefault(i => _items.GetIndex(i) == param.Item2);

                    if (target != null && param.Item1 is IMelmedexVirtualizedDataItem item)
                    {
                        return target.CanDrop(item);
                    }
                }

                // A Tuple<object, int> can never be this three-element type, so at most one of the
                // two branches matches.
                if (parameter is Tuple<object, int, System.Collections.Generic.IEnumerable<object>> param2)
                {
                    var target = _items.ItemsSource
                        .Cast<IMelmedexVirtualizedDataItem>()
                        .FirstOrDefault(i => _items.GetIndex(i) == param2.Item2);

                    if (target != null && param2.Item1 is IMelmedexVirtualizedDataItem item)
                    {
                        return target.CanDrop(item);
                    }
                }

                // An unknown parameter shape, an index that matches no item, or a dragged object
                // that is not a data item all disable the drop.
                return false;
            }

            public void Execute(object parameter)
            {
                if (parameter is Tuple<object, int> param)
                {
                    var target = _items.ItemsSource
                        .Cast<IMelmedexVirtualizedDataItem>()
                        .FirstOrDefault(i => _items.GetIndex(i) == param.Item2);

                    if (target != null && param.Item1 is IMelmedexVirtualizedDataItem item)
                    {
                        // Execute does not check CanDrop again before it drops.
                        target.Drop(item);
                    }
                }

                if (parameter is Tuple<object, int, System.Collections.Generic.IEnumerable<object>> param2)
                {
                    var target = _items.ItemsSource
                        .Cast<IMelmedexVirtualizedDataItem>()
                        .FirstOrDefault(i => _items.GetIndex(i) == param2.Item2);

                    if (target != null && param2.Item1 is IMelmedexVirtualizedDataItem item)
                    {
                        target.Drop(item);
                    }
                }
            }
        }

        /// <summary>
        /// Backs InsertItemCommand: the index names a gap between items, so either the item at that
        /// index takes the drop before itself, or the item at index - 1 takes it after itself.
        /// </summary>
        private class InsertItemCommandCapsule : ICommand
        {
            private readonly BaseDataItemsControl _items;

            internal InsertItemCommandCapsule(BaseDataItemsControl items)
            {
                _items = items;
            }

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                if (parameter is Tuple<object, int> param
                    && param.Item1 is IMelmedexVirtualizedDataItem item)
                {
                    var itemBefore = GetItemForInsertBefore(param.Item2);
                    var itemAfter = GetItemForInsertAfter(param.Item2);

                    // The non-short-circuit | runs both queries, and the insert is allowed if
                    // either neighbour accepts.
                    return (itemBefore?.CanDropBefore(item) ?? false)
                           | (itemAfter?.CanDropAfter(item) ?? false);
                }

                if (parameter is Tuple<object, int, System.Collections.Generic.IEnumerable<object>> param2
                    && param2.Item1 is IMelmedexVirtualizedDataItem item2)
                {
                    var itemBefore = GetItemForInsertBefore(param2.Item2);
                    var itemAfter = GetItemForInsertAfter(param2.Item2);

                    return (itemBefore?.CanDropBefore(item2) ?? false)
                           | (itemAfter?.CanDropAfter(item2) ?? false);
                }

                return false;
            }

            public void Execute(object parameter)
            {
                if (parameter is Tuple<object, int> param
                    && param.Item1 is IMelmedexVirtualizedDataItem item)
                {
                    var itemBefore = GetItemForInsertBefore(param.Item2);
                    var itemAfter = GetItemForInsertAfter(param.Item2);

                    // Dropping before the following item comes first; the preceding item is used
                    // only when the following item refuses.
                    if (itemBefore != null && itemBefore.CanDropBefore(item))
                    {
                        itemBefore.DropBefore(item);
                    }
                    else if (itemAfter != null && itemAfter.CanDropAfter(item))
                    {
                        itemAfter.DropAfter(item);
                    }
                }

                if (parameter is Tuple<object, int, System.Collections.Generic.IEnumerable<object>> param2
                    && param2.Item1 is IMelmedexVirtualizedDataItem item2)
                {
                    var itemBefore = GetItemForInsertBefore(param2.Item2);
                    var itemAfter = GetItemForInsertAfter(param2.Item2);

                    if (itemBefore != null && itemBefore.CanDropBefore(item2))
                    {
                        itemBefore.DropBefore(item2);
                    }
                    else if (itemAfter != null && itemAfter.CanDropAfter(item2))
                    {
                        itemAfter.DropAfter(item2);
                    }
                }
            }

            /// <summary>
            /// Example with five plain items: index 2 returns items[2], and index 5 returns null
            /// because no item follows that gap.
            /// </summary>
            private IMelmedexVirtualizedDataItem GetItemForInsertBefore(int index)
            {
                var items = _items.ItemsSource.Cast<IMelmedexVirtualizedDataItem>().ToList();
                if (index >= items.Count)
                {
                    return null;
                }

                // When iterated items are present, the lookup uses VisualIndex instead of list
                // position, so the displayed item is found even if the list order differs from the
                // display order.
                if (items.Any(i => i is IMelmedexIteratedDataItem))
                {
                    return items.Cast<IMelmedexIteratedDataItem>()
                                .OrderBy(i => i.VisualIndex)
                                .FirstOrDefault(i => i.VisualIndex == index);
                }

                return items[index];
            }

            /// <summary>
            /// Example with five plain items: index 2 returns items[1], index 0 returns null, and
            /// an index of 5 or more is clamped to the last item.
            /// </summary>
            private IMelmedexVirtualizedDataItem GetItemForInsertAfter(int index)
            {
                if (index <= 0)
                {
                    return null;
                }

                var items = _items.ItemsSource.Cast<IMelmedexVirtualizedDataItem>().ToList();
                if (items.Any(i => i is IMelmedexIteratedDataItem))
                {
                    var items2 = items.Cast<IMelmedexIteratedDataItem>().OrderBy(i => i.VisualIndex);
                    // This uses the same clamping as the plain case below, but it matches
                    // VisualIndex equal to index - 1 instead of the list position.
                    return index >= items2.Count() ? items2.Last() : items2.FirstOrDefault(i => i.VisualIndex == index - 1);
                }

                return index >= items.Count ? items.Last() : items[index - 1];
            }
        }
    }
}
