/*
 * Keeps a doubly linked chain of separately owned ILinkedListNode<T> objects by rewiring their
 * Previous and Next links, tracking first, last and a running count. Add appends, Remove unlinks,
 * MoveRange splices a whole other chain onto the end in constant time, and Clear detaches every
 * node. Enumeration walks Next links from first, either over the nodes themselves or over their
 * Data.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Serialization;
using OblaLio;
using OblaLio.Collections;

namespace OblaLio.Collections
{
    public class LinkedListHeader<T> : ICollection<ILinkedListNode<T>>, ISupportEmpty
    {
        private ILinkedListNode<T> first;
        private ILinkedListNode<T> last;
        private int count;

        public ILinkedListNode<T> First
        {
            get { return first; }
        }

        public ILinkedListNode<T> Last
        {
            get { return last; }
        }

        public void Add(ILinkedListNode<T> node)
        {
            if (node == null)
                return;

            // Old links are cleared so the node starts unattached; a node still in another chain
            // must be removed from it first, since its old neighbours are not updated here.
            if (node.Previous != null)
                node.Previous = null;
            if (node.Next != null)
                node.Next = null;

            if (last == null)
            {
                first = node;
                last = node;
            }
            else
            {
                last.Next = node;
                node.Previous = last;
                last = node;
            }
            ++count;
        }

        /// <summary>
        /// Expects a node of this chain: membership is not checked here, and the explicit
        /// ICollection Remove below checks it with Contains before calling this.
        /// </summary>
        public void Remove(ILinkedListNode<T> node)
        {
            if (node == null)
                return;
            if (first == node)
            {
                first = node.Next;
                // If the removed first node was also the last, the chain is now empty, so last is
                // cleared too.
                if (first != null)
                    first.Previous = null;
                else
                    last = null;
            }
            else if (last == node)
            {
                last = node.Previous;
                last.Next = null;
            }
            else
            {
                ILinkedListNode<T> next = node.Next;
                ILinkedListNode<T> previous = node.Previous;
                previous.Next = next;
                next.Previous = previous;
            }
            // The removed node's own links are cleared so it carries no stale neighbours when
            // added again.
            node.Next = node.Previous = null;
            --count;
        }

        public IEnumerable<T> WalkNodeData
        {
            get
            {
                ILinkedListNode<T> node = first;
                while (node != null)
                {
                    yield return node.Data;
                    // Next is read only after the caller resumes, so removing the current node
                    // during the walk ends it early, because Remove nulls that node's Next.
                    node = node.Next;
                }
            }
        }

        public void MoveRange(LinkedListHeader<T> source)
        {
            if (this == source)
                return;

            if (source.first == null)
                return;

            // An empty target simply takes over the source chain.
            if (first == null)
            {
                first = source.first;
                last = source.last;
            }
            else
            {
                this.last.Next = source.first;
                source.First.Previous = this.last;
                last = source.last;
                source.last.Next = null;
            }
            // The source is left empty while its nodes now belong to this chain, so it must not
            // unlink them itself.
            count += source.count;
            source.count = 0;
            source.first = source.last = null;
        }

        public IEnumerator<ILinkedListNode<T>> GetEnumerator()
        {
            ILinkedListNode<T> node = first;
            while (node != null)
            {
                yield return node;
                node = node.Next;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool IsEmpty
        {
            get { return first == null; }
        }

        [Conditional("DEBUG")]
        private void AssertValidQuick()
        {
            ILinkedListNode<T> f = first;
            ILinkedListNode<T> l = last;
        }

        [Conditional("DEBUG")]
        private void AssertValidFull()
        {
            bool seenFirst = false;
            bool seenLast = false;
            foreach (ILinkedListNode<T> node in this)
            {
                if (node == first)
                {
                    if (seenFirst)
                        break;
                    seenFirst = true;
                }
                if (node == last)
                {
                    if (seenLast)
                        break;
                    seenLast = true;
                }
            }
        }

        public void Clear()
        {
            if (first == null)
            {
                last = null;
                return;
            }

            ILinkedListNode<T> node = first;
            ILinkedListNode<T> next = null;
            while (node != null)
            {
                // Next is saved before the links are cleared, since clearing them would otherwise
                // lose the way to the rest of the chain.
                next = node.Next;
                node.Previous = null;
                node.Next = null;
                node = next;
            }
            first = last = null;
            count = 0;
        }

        /// <summary>
        /// Linear walk comparing node references.
        /// </summary>
        public bool Contains(ILinkedListNode<T> item)
        {
            foreach (ILinkedListNode<T> node in this)
                if (node == item)
                    return true;
            return false;
        }

        public void CopyTo(ILinkedListNode<T>[] array, int arrayIndex)
        {
            foreach (ILinkedListNode<T> item in this)
                array[arrayIndex++] = item;
        }

        public int Count
        {
            get { return count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<ILinkedListNode<T>>.Remove(ILinkedListNode<T> item)
        {
            if (!Contains(item))
                return false;
            Remove(item);
            return true;
        }
    }
}
