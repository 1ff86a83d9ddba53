/*
 * A data item that does nothing: it has no view model, id or children, and its CanDrop,
 * CanDropBefore and CanDropAfter all return false, so it can fill a slot without accepting moves.
 */
using System;
using System.Collections.Generic;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization
{
    internal partial class EmptyDataItem : IMelmedexVirtualizedDataItem
    {
        /// <summary>
        /// One shared instance, created when the class is first used.
        /// </summary>
        public static readonly IMelmedexVirtualizedDataItem Instance = new EmptyDataItem();

        public object ViewModel => null;

        public IEnumerable<IMelmedexVirtualizedDataItem> Children => Array.Empty<IMelmedexVirtualizedDataItem>();

        public object Id => null;

        public bool CanDrop(IMelmedexVirtualizedDataItem item)
        {
            return false;
        }

        public bool CanDropBefore(IMelmedexVirtualizedDataItem item)
        {
            return false;
        }

        public bool CanDropAfter(IMelmedexVirtualizedDataItem item)
        {
            return false;
        }
    }
}
