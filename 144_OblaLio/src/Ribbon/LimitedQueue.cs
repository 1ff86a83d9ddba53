using System.Collections.Generic;

namespace OblaLio.Ribbon
{
  /// <summary>
  /// A queue that holds at most a given number of items: enqueuing past the limit drops the
  /// oldest item.
  /// </summary>
  internal class LimitedQueue<T> : Queue<T>
  {
    private readonly int limit;

    public LimitedQueue(int limit)
      : base(limit)
    {
      this.limit = limit;
    }

    public new void Enqueue(T item)
    {
      base.Enqueue(item);
      while (Count > limit)
      {
        Dequeue();
      }
    }
  }
}
