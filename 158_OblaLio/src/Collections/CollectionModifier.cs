/*
 * Queues additions and removals against a collection and applies them only when disposed, so a
 * caller can enumerate the collection while deciding what to change. Add and Remove cancel each
 * other: removing an item that is queued for addition drops it from the add queue, and adding an
 * item queued for removal drops it from the remove queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    public class CollectionModifier<T> : Disposable
    {
        private readonly ICollection<T> collection;
        private LazyList<T> itemsToAdd;
        private LazyList<T> itemsToRemove;

        internal CollectionModifier(ICollection<T> collection)
        {
            this.collection = collection;
        }

        public void Add(T item)
        {
            if (!this.itemsToRemove.Remove(item))
                itemsToAdd.Add(item);
        }

        public void AddRange<TMember>(IEnumerable<TMember> members) where TMember : T
        {
            Argument.IsNotNull("members", members);
            foreach (TMember member in members)
                this.Add(member);
        }

        public bool Contains(T item)
        {
            return this.itemsToAdd.Contains(item) || (this.collection.Contains(item) && !this.itemsToRemove.Contains(item));
        }

        public void Remove(T item)
        {
            if (!this.itemsToAdd.Remove(item))
                this.itemsToRemove.Add(item);
        }

        public void Cancel()
        {
            this.itemsToRemove.Clear();
            this.itemsToAdd.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // When the pending changes would leave a non-empty collection empty, the
                // collection is cleared in one call instead of item by item. For example, 3 items
                // with 3 queued removals and no additions give 3 + 0 - 3 = 0.
                if (this.collection.Count > 0 && this.collection.Count + this.itemsToAdd.Count - this.itemsToRemove.Count == 0)
                {
                    this.collection.Clear();
                    return;
                }
                // Removals run before additions, and each removal asserts in debug builds that the
                // item was found.
                foreach (T item in itemsToRemove)
                    this.collection.RemoveAssertFound(item);
                foreach (T item in itemsToAdd)
                    this.collection.Add(item);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
