/*
 * Presents the parent UIObject's children of type T as an editable collection that stores no items
 * of its own. Every query filters the parent's UIObjects on demand, and additions and removals go
 * through the parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal class UIObjectCollection<T> : ICollection<T>
        where T : UIObject
    {
        private readonly UIObject parent;

        public UIObjectCollection(UIObject parent)
        {
            this.parent = parent;
        }

        public UIObject Parent
        {
            get { return parent; }
        }

        #region ICollection<T> Members

        public void Add(T item)
        {
            parent.Add(item);
        }

        public void Clear()
        {
            // The filtered children are wrapped in a LazyList before the loop, and each one is
            // removed from the parent and then disposed.
            var contents = new LazyList<T>(Walk.Filter<T>(parent.UIObjects));
            foreach (T obj in contents)
            {
                parent.Remove(obj);
                obj.Dispose();
            }
        }

        public bool Contains(T item)
        {
            return parent.UIObjects.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            // Writes the matching children one after another, starting at arrayIndex.
            foreach (T val in Walk.Filter<T>(parent.UIObjects))
                array[arrayIndex++] = val;
        }

        public bool Remove(T item)
        {
            // Presence is checked before removing, so the result is false for an item that was not
            // a child, even though parent.Remove is still called.
            bool contains = parent.UIObjects.Contains(item);
            parent.Remove(item);
            return contains;
        }

        public int Count
        {
            get
            {
                // Filters all the children again on every call, so the cost grows with the
                // parent's number of children.
                LazyList<T> lazyList = new LazyList<T>(Walk.Filter<T>(parent.UIObjects));
                return lazyList.Count;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return Walk.Filter<T>(parent.UIObjects).GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
