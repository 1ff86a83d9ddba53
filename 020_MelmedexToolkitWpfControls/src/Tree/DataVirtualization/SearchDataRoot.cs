/*
 * Flattens the nodes of a data source that match SearchCriteria into a numbered list, and keeps a
 * recycled set of items that show Range rows starting at Offset. Index walks the source with
 * SearchNext, giving each match the next row and storing its path. Populate resizes the item
 * collection to the slice and reassigns nodes, keeping items whose node is still in view. Criteria
 * changes and source updates re-index and repopulate, offset and range changes only repopulate,
 * and scroll requests map a node to its row. Source events are moved onto the dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization
{
    public sealed class SearchDataRoot<T> : SearchDataBase
    {
        private readonly ObservableCollection<IMelmedexVirtualizedDataItem> _itemsSource =
            new ObservableCollection<IMelmedexVirtualizedDataItem>();

        private readonly IMelmedexVirtualizedDataSource<T> _source;

        /// <summary>
        /// _index maps a row to a path and _offsets maps a node to its row. Index replaces both
        /// together.
        /// </summary>
        private Dictionary<int, List<int>> _index;
        private Dictionary<T, int> _offsets;
        /// <summary>
        /// Set by PopulateAsync and cleared by the first queued update that runs, so later queued
        /// updates skip their work.
        /// </summary>
        private bool _offsetInvalidated;

        public SearchDataRoot(IMelmedexVirtualizedDataSource<T> source, bool isAsync)
        {
            _source = source;
            ItemsSource = _itemsSource;
            IsAsync = isAsync;

            // Weak subscriptions keep the source from holding this root alive.
            WeakEventManager<IMelmedexVirtualizedDataSource<T>, MelmedexVirtualizedDataSourceUpdatedEventArgs<T>>
                .AddHandler(_source, nameof(IMelmedexVirtualizedDataSource<T>.SourceChanged), SourceUpdated);

            WeakEventManager<IMelmedexVirtualizedDataSource<T>, MelmedexVirtualizedDataSourceRequestScrollEventArgs<T>>
                .AddHandler(_source, nameof(IMelmedexVirtualizedDataSource<T>.RequestScroll), ScrollRequested);
        }

        private bool IsAsync { get; }

        private void Refresh()
        {
            Index();
            Populate();
        }

        private void Scroll(T item)
        {
            // Nodes that did not match the search, and any request that comes before the first
            // Index, have no offset and are ignored.
            if (_offsets != null && _offsets.ContainsKey(item))
            {
                var offset = _offsets[item];
                ScrollIntoView(offset);
            }
        }

        /// <summary>
        /// Rebuilds both maps from scratch and sets Count to the number of matches. With no roots,
        /// both maps are empty and Count is 0.
        /// </summary>
        private void Index()
        {
            var pathOffsetDictionary = new Dictionary<int, List<int>>();
            var newOffsets = new Dictionary<T, int>();

            var index = 0;
            if (_source.GetRootCount() > 0)
            {
                var path = new List<int> {0};
                bool result;
                do
                {
                    // A null node adds no row. A node returned twice keeps its later row in
                    // newOffsets, while both rows keep a path.
                    result = _source.SearchNext(ref path, SearchCriteria, out var node);

                    if (node != null)
                    {
                        newOffsets[node] = index;
                    }

                    // Stores a copy of the path that SearchNext left, stepped back one place while
                    // the search goes on: [1,2] becomes [1,1] and [3,0] becomes [3]. The path that
                    // comes with the final false result is stored unchanged.
                    var cloned = new List<int>(path);
                    if (result && cloned.Count > 0)
                    {
                        if (cloned[cloned.Count - 1] == 0)
                        {
                            cloned.RemoveAt(cloned.Count - 1);
                        }
                        else
                        {
                            cloned[cloned.Count - 1]--;
                        }
                    }

                    if (node != null)
                    {
                        pathOffsetDictionary[index] = cloned;
                        index++;
                    }
                } while (result);
            }

            _offsets = newOffsets;
            _index = pathOffsetDictionary;
            Count = index;
        }

        /// <summary>
        /// Returns copies of the paths from row offset up to offset+count, stopping at Count, so
        /// callers can change them without touching _index. An offset past Count gives an empty
        /// list.
        /// </summary>
        private List<List<int>> IterateRange(int offset, int count)
        {
            var paths = new List<List<int>>(capacity: count);
            for (var i = offset; i < offset + count && i < Count; ++i)
            {
                paths.Add(new List<int>(_index[i]));
            }

            return paths;
        }

        /// <summary>
        /// Resizing first makes the item count match the path count. Extra items are removed from
        /// the front, and new ones get Refresh as their callback.
        /// </summary>
        private void Populate()
        {
            var itemsSourceCount = _itemsSource.Count;
            var paths = IterateRange(Offset, Range);
            var pathCount = paths.Count;

            if (pathCount < itemsSourceCount)
            {
                for (var i = 0; i < itemsSourceCount - pathCount; i++)
                {
                    _itemsSource.RemoveAt(0);
                }
            }
            else if (pathCount > itemsSourceCount)
            {
                for (var i = 0; i < pathCount - itemsSourceCount; i++)
                {
                    _itemsSource.Add(new SearchDataItem<T>(_source, Refresh));
                }
            }

            var usedMap = new bool[paths.Count];

            var sources = new List<SearchDataItem<T>>(_itemsSource.Cast<SearchDataItem<T>>());

            // find and correct the item sources relative to offsets.
            // if the item is found within offset + range, remove from the list 
            // so we don't reuse it
            foreach (SearchDataItem<T> source in _itemsSource)
            {
                if (source.ViewModel != null && source.Node != null && _offsets.ContainsKey(source.Node))
                {
                    var nodeOffset = _offsets[source.Node];
                    // Example: moving from Offset 10 to 12 with five rows keeps the items that
                    // showed rows 12 to 14 on those nodes, now at VisualIndex 0 to 2.
                    if (nodeOffset >= Offset && nodeOffset < Offset + pathCount)
                    {
                        var pathIndex = nodeOffset - Offset;
                        var pathCountIndex = paths[pathIndex].Count - 1;
                        source.Update(source.Node, pathCountIndex);
                        source.VisualIndex = pathIndex;
                        usedMap[pathIndex] = true;
                        sources.Remove(source);
                    }
                }
            }

            // go through the set that requires updating
            // match the nodes with recycled items
            for (var i = 0; i < usedMap.Length; i++)
            {
                if (sources.Count == 0)
                {
                    break;
                }

                if (usedMap[i] == false)
                {
                    // Leftover items are taken from the end of the list and given the node and
                    // depth of the next unfilled slot. In the example, the items that showed rows
                    // 10 and 11 fill slots 3 and 4.
                    var lastSourceIndex = sources.Count - 1;
                    var source = sources[lastSourceIndex];
                    sources.RemoveAt(lastSourceIndex);
                    source.VisualIndex = i;
                    var path = paths[i];
                    var node = _source.GetNode(path);
                    var index = path.Count - 1;
                    source.Update(node, index);
                }
            }
        }

        /// <summary>
        /// Defers Populate to application-idle priority. Several offset changes before then queue
        /// several callbacks, but only the first runs Populate, using the Offset current at that
        /// time.
        /// </summary>
        private void PopulateAsync()
        {
            _offsetInvalidated = true;
            void Update()
            {
                if (_offsetInvalidated)
                {
                    Populate();
                }

                _offsetInvalidated = false;
            }
            Dispatcher.BeginInvoke((Action)Update,
                DispatcherPriority.ApplicationIdle);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // A criteria change alters the set of matches, so the rows are renumbered. An offset
            // or range change only moves the window over the existing index.
            if (e.Property == SearchCriteriaProperty)
            {
                Refresh();
            }
            else if (e.Property == IteratedDataBase.OffsetProperty)
            {
                if (IsAsync == false)
                {
                    Populate();
                }
                else
                {
                    PopulateAsync();
                }
            }
            else if (e.Property == IteratedDataBase.RangeProperty)
            {
                Populate();
            }

            base.OnPropertyChanged(e);
        }

        private void SourceUpdated(object sender, MelmedexVirtualizedDataSourceUpdatedEventArgs<T> e)
        {
            // Refresh touches dependency properties and the item collection, so an event raised on
            // another thread is queued to the dispatcher instead of running there.
            if (!Dispatcher.CheckAccess())
            {
                // ReSharper disable once RedundantDelegateCreation
                Dispatcher.BeginInvoke(new Action(Refresh));
                return;
            }

            Refresh();
        }

        private void ScrollRequested(object sender, MelmedexVirtualizedDataSourceRequestScrollEventArgs<T> e)
        {
            if (!Dispatcher.CheckAccess())
            {
                // Same marshalling as SourceUpdated; the item is captured for the queued call.
                Dispatcher.BeginInvoke(new Action(() => Scroll(e.Item)));
                return;
            }

            Scroll(e.Item);
        }
    }
}
