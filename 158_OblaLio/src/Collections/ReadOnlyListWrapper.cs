using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// A read-only view of a whole list: every read goes to the wrapped list, so later changes to
    /// it show through; all writes throw.
    /// </summary>
    public class ReadOnlyListWrapper<T> : ReadOnlyList<T>
    {
        private readonly IList<T> list;

        public ReadOnlyListWrapper(IList<T> list)
        {
            Argument.IsNotNull("list", list);
            this.list = list;
        }

        public override T this[int index]
        {
            get { return list[index]; }
            set { throw Error.ReadOnly; }
        }

        public override int IndexOf(T item)
        {
            return list.IndexOf(item);
        }

        public override int Count
        {
            get { return list.Count; }
        }

        public override bool Contains(T item)
        {
            return list.Contains(item);
        }

        public override void CopyTo(T[] array, int arrayIndex)
        {
            list.CopyTo(array, arrayIndex);
        }

        public override IEnumerator<T> GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
