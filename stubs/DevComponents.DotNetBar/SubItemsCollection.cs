// Stand-in for DevComponents.DotNetBar.SubItemsCollection (ribbon suite, no registry serves it): the ordered items
// an item, bar or container holds. Adding an item makes its owner the item's parent; removing clears it and, on a bar
// a bar manager holds, raises the manager's ItemRemoved.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevComponents.DotNetBar
{
    public class SubItemsCollection : CollectionBase
    {
        private readonly BaseItem owner;
        private BaseItem[] clearing;

        public SubItemsCollection(BaseItem owner)
        {
            this.owner = owner;
        }

        internal event EventHandler ItemsChanged;

        public BaseItem this[int index]
        {
            get => (BaseItem)List[index];
            set => List[index] = value;
        }

        /// <summary>The item of this name, or null.</summary>
        public BaseItem this[string name]
        {
            get
            {
                int i = IndexOf(name);
                return i < 0 ? null : this[i];
            }
        }

        public int Add(BaseItem item) => List.Add(item);

        public int Add(BaseItem item, int index)
        {
            if (index < 0 || index >= Count) return Add(item);
            Insert(index, item);
            return index;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items) Add(item);
        }

        public void Insert(int index, BaseItem item) => List.Insert(index, item);

        public void Remove(BaseItem item)
        {
            if (List.Contains(item)) List.Remove(item);
        }

        public void Remove(int index) => RemoveAt(index);

        public void Remove(string name)
        {
            int i = IndexOf(name);
            if (i >= 0) RemoveAt(i);
        }

        public bool Contains(BaseItem item) => List.Contains(item);

        public bool Contains(string name) => IndexOf(name) >= 0;

        public int IndexOf(BaseItem item) => List.IndexOf(item);

        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i]?.Name == name) return i;
            }
            return -1;
        }

        public BaseItem[] ToArray()
        {
            var items = new BaseItem[Count];
            List.CopyTo(items, 0);
            return items;
        }

        public void CopyTo(BaseItem[] array, int index) => List.CopyTo(array, index);

        /// <summary>Adds the items to the list.</summary>
        public void CopyTo(IList list)
        {
            foreach (BaseItem item in List) list.Add(item);
        }

        public void InsertRange(int index, BaseItem[] items)
        {
            foreach (BaseItem item in items) Insert(index++, item);
        }

        public void RemoveRange(BaseItem[] items)
        {
            foreach (BaseItem item in items) Remove(item);
        }

        /// <summary>Removes every item and disposes it.</summary>
        public void ClearItems()
        {
            foreach (BaseItem item in ToArray())
            {
                Remove(item);
                item?.Dispose();
            }
        }

        /// <summary>Orders the items by their text.</summary>
        public void Sort()
        {
            InnerList.Sort(Comparer<BaseItem>.Create((a, b) => string.Compare(a?.Text, b?.Text, StringComparison.CurrentCulture)));
            Changed();
        }

        /// <summary>Items only; a null is taken as it is (callers add what a factory returned, null included).</summary>
        protected override void OnValidate(object value)
        {
            if (value != null && !(value is BaseItem)) throw new ArgumentException("Only items can be added to the collection.");
        }

        protected override void OnInsertComplete(int index, object value)
        {
            BaseItem item = (BaseItem)value;
            if (item == null)
            {
                Changed();
                return;
            }
            if (item.Parent != null && item.Parent != owner) item.Parent.SubItems.Remove(item);
            item.Parent = owner;
            Changed();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            BaseItem item = (BaseItem)value;
            if (item != null && item.Parent == owner) item.Parent = null;
            Changed();
            if (item != null) RaiseItemRemoved(item);
        }

        private void RaiseItemRemoved(BaseItem item)
        {
            ((owner?.ContainerControl as Bar)?.Owner)?.OnItemRemoved(item, owner);
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            OnRemoveComplete(index, oldValue);
            OnInsertComplete(index, newValue);
        }

        protected override void OnClear()
        {
            clearing = ToArray();
            foreach (BaseItem item in InnerList)
            {
                if (item != null && item.Parent == owner) item.Parent = null;
            }
        }

        protected override void OnClearComplete()
        {
            Changed();
            BaseItem[] removed = clearing;
            clearing = null;
            foreach (BaseItem item in removed ?? new BaseItem[0])
            {
                if (item != null) RaiseItemRemoved(item);
            }
        }

        private void Changed()
        {
            ItemsChanged?.Invoke(this, EventArgs.Empty);
            owner?.Refresh();
        }
    }
}
