/*
 * Exposes the source's root nodes as an items source of one LazyDataItem per root. The source is
 * re-read when that sequence is enumerated, and each enumeration builds new item objects. The
 * sequence is replaced when the source reports a full update.
 */
using System.Collections.Generic;
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization;

internal sealed class LazyDataRoot<T> : MelmedexVirtualizedDataRoot
{
    #region Private Variables

    private readonly IMelmedexVirtualizedDataSource<T> _source;

    #endregion

    #region Constructor

    public LazyDataRoot(IMelmedexVirtualizedDataSource<T> source)
    {
        _source = source;
        ItemsSource = GetItemsSource();

        // Hook the source
        WeakEventManager<IMelmedexVirtualizedDataSource<T>, MelmedexVirtualizedDataSourceUpdatedEventArgs<T>>.AddHandler(_source, "SourceChanged", SourceUpdated);
    }

    #endregion

    private IEnumerable<IMelmedexVirtualizedDataItem> GetItemsSource()
    {
        for (int i = 0; i < _source.GetRootCount(); i++)
        {
            yield return new LazyDataItem<T>(_source.GetRoot(i), _source);
        }
    }

    private void SourceUpdated(object? sender, MelmedexVirtualizedDataSourceUpdatedEventArgs<T> e)
    {
        // Updates that are not full updates leave the current items source untouched.
        if (e.FullUpdate)
        {
            ItemsSource = GetItemsSource();
        }
    }
}
