/*
 * Event data that carries one read-only item of type T for a request-scroll event, together with a
 * matching handler delegate type.
 */
using System;

namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    public class MelmedexVirtualizedDataSourceRequestScrollEventArgs<T> : EventArgs
    {
        public MelmedexVirtualizedDataSourceRequestScrollEventArgs(T item)
        {
            Item = item;
        }

        public T Item { get; }

        public delegate void RequestScrollEventHandler(object sender, MelmedexVirtualizedDataSourceRequestScrollEventArgs<T> e);
    }
}
