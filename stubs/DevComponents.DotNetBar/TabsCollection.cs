// Stand-in for DevComponents.DotNetBar.TabsCollection (ribbon suite, no registry serves it): the tabs of a tab strip,
// in order.
using System;
using System.Collections;

namespace DevComponents.DotNetBar
{
    public class TabsCollection : CollectionBase
    {
        internal event EventHandler Changed;

        public TabItem this[int index] => (TabItem)List[index];

        public int Add(TabItem tab) => List.Add(tab);

        public void Remove(TabItem tab) => List.Remove(tab);

        public int IndexOf(TabItem tab) => List.IndexOf(tab);

        public bool Contains(TabItem tab) => List.Contains(tab);

        protected override void OnInsertComplete(int index, object value) => Changed?.Invoke(this, EventArgs.Empty);

        protected override void OnRemoveComplete(int index, object value) => Changed?.Invoke(this, EventArgs.Empty);

        protected override void OnClearComplete() => Changed?.Invoke(this, EventArgs.Empty);
    }
}
