using Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Leaders;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization;

/// <summary>
/// Flattens a hierarchical source into an index of hierarchy paths and keeps a recycled window of
/// Range items starting at Offset.
/// </summary>
public class IteratedDataRoot<T> : IteratedDataBase
{
    #region Private Variables

    private readonly IMelmedexVirtualizedDataSource<T> _source;
    private readonly ObservableCollection<IMelmedexVirtualizedDataItem> _itemsSource = [];
    private Dictionary<int, List<int>> _index;
    private Dictionary<T, int> _offsets;

    private bool _offsetInvalidated;
    private bool isReducing;

    #endregion

    #region Constructor

    /// <summary>
    /// Refresh runs before the source events are hooked, so the first index exists before any
    /// update or scroll request can arrive.
    /// </summary>
    public IteratedDataRoot(IMelmedexVirtualizedDataSource<T> source, bool isAsync)
    {
        // Save the data source
        _source = source;

        // Set the items source to the observable collection code
        ItemsSource = _itemsSource;

        // Set the async property
        IsAsync = isAsync;

        // Index the source
        Refresh();

        // Hook the source
        WeakEventManager<IMelmedexVirtualizedDataSource<T>, MelmedexVirtualizedDataSourceUpdatedEventArgs<T>>.AddHandler(_source, "SourceChanged", SourceUpdated);
        WeakEventManager<IMelmedexVirtualizedDataSource<T>, MelmedexVirtualizedDataSourceRequestScrollEventArgs<T>>.AddHandler(_source, "RequestScroll", ScrollRequested);
    }

    #endregion

    #region Properties

    private bool IsAsync { get; }

    #endregion

    /// <summary>
    /// Walks the whole tree in display order; index maps row number to hierarchy path, offsets maps
    /// node to row number.
    /// </summary>
    private void Index()
    {
        // Create new index dictionary
        Dictionary<int, List<int>> index = [];

        // Create the new offsets dictionary
        Dictionary<T, int> offsets = [];

        // Create a new list defining the line hierarchy
        List<int> currentHierarchy = [0];

        // Define count to use for maintaining count
        int count = 0;

        // Define current element
        T? currentElement = default;

        // Check if there is any children
        if (_source.GetRootCount() > 0)
        {
            // Loop over all the elements using the iterate next call
            // This call will set the current element to the element that was
            // just indexed and advance the hierarchy to the next element
            do
            {
                // Set the offset if not the first count as the previous element must be set
                if (count > 0)
                {
                    // IterateNext yields the element for the path it just left, so the node for
                    // row count-1 is only known on the following pass.
                    offsets[currentElement!] = count - 1;
                }

                // Update the current index dictionary
                index[count] = [.. currentHierarchy];

                // Increment the count as we have processed one element
                count++;
            }
            while (_source.IterateNext(ref currentHierarchy, out currentElement, false));

            // Check the current count is nonzero
            if (count > 0)
            {
                // Set the offset index for the last element
                offsets[currentElement!] = count - 1;
            }
        }

        // Fields are replaced only after the full walk, so readers never see a half-built index.
        _offsets = offsets;
        _index = index;
        Count = count;
    }

    private List<List<int>> IterateRange(int offset, int count)
    {
        List<List<int>> result = new(count);

        // Stops at Count, so a window past the end returns fewer than count paths.
        for (int i = offset; i < (offset + count) && i < Count; i++)
        {
            result.Add([.. _index[i]]);
        }

        return result;
    }

    private void Refresh()
    {
        Index();
        Populate();
    }

    /// <summary>
    /// Known nodes scroll directly; otherwise the tree is walked with expansion enabled until the
    /// item is found, its ancestors expanded and the index rebuilt.
    /// </summary>
    private void Scroll(T item)
    {
        if (_offsets.ContainsKey(item))
        {
            int offset = _offsets[item];
            ScrollIntoView(offset);
        }
        else
        {
            // Iterate until find the required item, expanding nodes as required
            List<int> hierarchy = [0];

            T currentItem;
            while (_source.IterateNext(ref hierarchy, out currentItem, true) && !currentItem.Equals(item)) ;
            
            // Expand any folders with the hierarchy
            List<T> toExpand = [];
            // Prefixes of the found path name each ancestor; for path [0,2,1] the prefixes are [0]
            // and [0,2].
            for (int i = 1; i < hierarchy.Count; i++)
            {
                List<int> current = hierarchy.Take(i).ToList();
                T node = _source.GetNode(current);
                if (node.Equals(currentItem))
                {
                    break;
                }
                else
                {
                    toExpand.Add(node);
                }
            }

            foreach (T element in toExpand)
            {
                _source.SetExpanded(element, true);
            }

            // Expanding changes row numbers, so the index must be rebuilt before looking the item
            // up again.
            Refresh();

            // Update - should be present now
            if (_offsets.ContainsKey(item))
            {
                int offset = _offsets[item];
                ScrollIntoView(offset);
            }
        }
    }

    /// <summary>
    /// Resizes the item pool to the window, reuses items whose node is still inside the window at
    /// its new slot, then fills the empty slots from the remaining items.
    /// </summary>
    private void Populate()
    {
        // RemoveAt can trigger change notifications that re-enter here; the flag stops nested
        // population while shrinking.
        if (isReducing)
        {
            return;
        }

        var currentCount = _itemsSource.Count;
        var iterate = IterateRange(Offset, Range);
        var newCount = iterate.Count;
        if (newCount < currentCount)
        {
            isReducing = true;
            // Remove spare elements
            for (int i = 0; i < (currentCount - newCount) && _itemsSource.Count() > 1; i++)
            {
                _itemsSource.RemoveAt(0);
            }
            isReducing = false;
        }
        else if (newCount > currentCount)
        {
            // Add enough new elements
            for (int i = 0; i < (newCount - currentCount); i++)
            {
                _itemsSource.Add(new IteratedDataItem<T>(_source, new Action(Refresh)));
            }
        }

        // Update all visible list of items
        bool[] updated = new bool[iterate.Count];
        // Starts as every item; items matched to a slot are removed, leaving the free ones for
        // unfilled slots.
        List<IteratedDataItem<T>> refresh = new(_itemsSource.Cast<IteratedDataItem<T>>());
        foreach (IteratedDataItem<T> element in _itemsSource)
        {
            // Check for valid item
            if (element.ViewModel is not null &&
                element.Node is not null &&
                _offsets.ContainsKey(element.Node))
            {
                // Get the index
                int index = _offsets[element.Node];

                // Check for range
                if (index >= Offset && index < (Offset + newCount))
                {
                    int relativeIndex = index - Offset;
                    List<int> hierarchy = iterate[relativeIndex];
                    int depth = hierarchy.Count - 1;
                    element.Update(element.Node, depth);
                    element.VisualIndex = relativeIndex;
                    updated[relativeIndex] = true;
                    refresh.Remove(element);
                }
            }
        }

        // Update all remaining series
        for (int i = 0; i < updated.Length; i++)
        {
            if (refresh.Count == 0)
            {
                break;
            }

            if (!updated[i])
            {
                // Items are taken from the end so each removal from the list is cheap.
                int lastIndex = refresh.Count - 1;
                IteratedDataItem<T> element = refresh[lastIndex];
                refresh.RemoveAt(lastIndex);
                element.VisualIndex = i;
                var currentHierarchy = iterate[i];
                T currentElement = _source.GetNode(currentHierarchy);
                int depth = currentHierarchy.Count - 1;
                element.Update(currentElement, depth);
            }
        }

        // Leader lines are rebuilt from the same window paths so they line up with the populated
        // rows.
        LeaderLines = new IteratedDataLeaderCollection<T>(_source, _offsets, iterate);
    }

    /// <summary>
    /// Coalesces rapid offset changes: only one queued pass per batch finds the flag set, and it
    /// runs at idle priority.
    /// </summary>
    private void PopulateAsync()
    {
        _offsetInvalidated = true;
        Action task = new(() =>
        {
            if (_offsetInvalidated)
            {
                Populate();
            }

            _offsetInvalidated = false;
        });

        _ = Dispatcher.BeginInvoke(task, DispatcherPriority.ApplicationIdle);
    }

    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
        // Offset changes may be deferred in async mode; Range changes always repopulate at once.
        if (e.Property == OffsetProperty)
        {
            if (!IsAsync)
            {
                Populate();
            }
            else
            {
                PopulateAsync();
            }
        }
        else if (e.Property == RangeProperty)
        {
            Populate();
        }

        base.OnPropertyChanged(e);
    }

    /// <summary>
    /// Source events may come from another thread, so work is marshalled to the dispatcher before
    /// touching the index or collection.
    /// </summary>
    private void SourceUpdated(object? sender, MelmedexVirtualizedDataSourceUpdatedEventArgs<T> e)
    {
        if (!Dispatcher.CheckAccess())
        {
            _ = Dispatcher.BeginInvoke(Refresh);
            return;
        }

        Refresh();
    }

    private void ScrollRequested(object? sender, MelmedexVirtualizedDataSourceRequestScrollEventArgs<T> e)
    {
        if (!Dispatcher.CheckAccess())
        {
            _ = Dispatcher.BeginInvoke(Scroll, e.Item);
            return;
        }

        Scroll(e.Item);
    }
}
