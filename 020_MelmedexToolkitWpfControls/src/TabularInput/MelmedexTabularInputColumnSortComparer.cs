using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.TabularInput
{
    /// <summary>
    /// Newly added rows always sort after the existing rows, in entry order, whichever direction is
    /// chosen. When OldItems is set, the earlier row order is restored instead of comparing values.
    /// </summary>
    public class MelmedexTabularInputColumnSortComparer : IComparer
    {
        const int NoIndex = -1;

        public MelmedexTabularInputColumnSortComparer(IEnumerable itemsSource, DataGridColumn column, ListSortDirection? sortDirection, List<object> newItems, List<object> oldItems)
        {
            ItemsSource = itemsSource;
            Column = column;
            SortDirection = sortDirection;
            NewItems = newItems;
            OldItems = oldItems;
            // The property is resolved once here, so a change to the column's SortMemberPath after
            // construction has no effect on this comparer.
            BuildSortProperty();
        }

        public MelmedexTabularInputColumnSortComparer(IEnumerable itemsSource, DataGridColumn column, ListSortDirection? sortDirection, List<object> newItems)
            : this(itemsSource, column, sortDirection, newItems, null)
        {
        }

        /// <summary>
        /// Gets the items source to sort.
        /// </summary>
        /// <value>The items source to sort.</value>
        IEnumerable ItemsSource { get; }

        /// <summary>
        /// Gets the column being sorted.
        /// </summary>
        /// <value>The column being sorted.</value>
        DataGridColumn Column { get; }

        /// <summary>
        /// Gets the column sort direction.
        /// </summary>
        /// <value>The column sort direction.</value>
        ListSortDirection? SortDirection { get; }

        List<object> NewItems { get; }

        public List<object> OldItems { get; set; }

        /// <summary>
        /// Gets or sets the type of the collection items.
        /// </summary>
        /// <value>The type of the collection items.</value>
        Type ItemType { get; set; }

        /// <summary>
        /// Gets or sets the property to sort.
        /// </summary>
        /// <value>The property to sort.</value>
        PropertyInfo SortProperty { get; set; }

        /// <summary>
        /// Gets the item type and property to sort.
        /// </summary>
        void BuildSortProperty()
        {
            ItemType = null;
            SortProperty = null;

            if (ItemsSource != null)
            {
                var sourceType = ItemsSource.GetType();
                // The item type comes only from the first generic argument of the source's type. A
                // non-generic source leaves SortProperty null, and every pair then compares equal.
                if (sourceType.IsGenericType)
                    ItemType = sourceType.GenericTypeArguments[0];

                if (ItemType != null)
                {
                    var column = Column;
                    if (column?.SortMemberPath != null)
                        SortProperty = ItemType.GetProperty(Column.SortMemberPath);
                }
            }
        }

        public int Compare(object x, object y)
        {
            // Returning 0 leaves the order to the sort itself; this is what happens for no
            // sorting, an unresolved property or a non-generic source.
            if (SortProperty == null || SortDirection == null)
                return 0;

            var result = 0;

            int indexX = NoIndex;
            int indexY = NoIndex;
            if (NewItems != null && NewItems.Count > 0)
            {
                // find indices of items
                indexX = NewItems.FindIndex(o => ReferenceEquals(o, x));
                indexY = NewItems.FindIndex(o => ReferenceEquals(o, y));
            }

            // This result is multiplied by the direction sign here and again at the return, so the
            // two signs cancel. For example, new items at indices 0 and 2 give -1 in both
            // directions, which keeps their entry order.
            if (indexX != NoIndex && indexY != NoIndex)
                result = indexX.CompareTo(indexY) * (SortDirection == ListSortDirection.Ascending ? 1 : -1);
            else if (indexX != NoIndex && indexY == NoIndex)
                result = SortDirection == ListSortDirection.Ascending ? 1 : -1;
            else if (indexX == NoIndex && indexY != NoIndex)
                result = SortDirection == ListSortDirection.Ascending ? -1 : 1;
            else if (OldItems == null)
            {
                // The sort property's type must implement IComparable, or this cast throws. A null
                // value sorts before any non-null value, and two nulls compare equal.
                var xValue = (IComparable)SortProperty.GetValue(x, null);
                var yValue = (IComparable)SortProperty.GetValue(y, null);
                if (xValue != null && yValue != null)
                    result = xValue.CompareTo(yValue);
                else if (xValue != null || yValue != null)
                    result = xValue == null ? -1 : 1;
            }
            else
            {
                // This branch returns directly, skipping the direction flip, so the earlier order
                // is restored for both directions. Items missing from OldItems get index -1 and
                // therefore sort first.
                var oldXValue = OldItems.IndexOf(x);
                var oldYValue = OldItems.IndexOf(y);
                return oldXValue.CompareTo(oldYValue);
            }

            return SortDirection == ListSortDirection.Ascending ? result : -result;
        }
    }
}
