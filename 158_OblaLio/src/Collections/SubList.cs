using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// A read-only view of count items of a list from start on; it reads the list at each access,
    /// so later changes to the list show through it.
    /// </summary>
    public class SubList<T> : ReadOnlyList<T>
    {
        private readonly IList<T> list;
        private readonly int start;
        private readonly int count;

        public SubList(IList<T> list, int start, int count)
        {
            Argument.IsNotNull("list", list);
            if (start < 0 || count < 0 || start + count > list.Count)
                throw new ArgumentOutOfRangeException(nameof(count));
            this.list = list;
            this.start = start;
            this.count = count;
        }

        public override T this[int index]
        {
            get
            {
                if (index < 0 || index >= count)
                    throw new ArgumentOutOfRangeException(nameof(index));
                return list[start + index];
            }
            set { throw Error.ReadOnly; }
        }

        public override int Count
        {
            get { return count; }
        }

        public override IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < count; i++)
                yield return list[start + i];
        }
    }
}
