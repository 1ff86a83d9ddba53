using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// A list that derived collections build on: they hide the mutators (Add, Insert, Remove, the
    /// indexer and the ranges) to keep their own indexes in step, and the mutators they do not hide
    /// stay those of a plain list.
    /// </summary>
    public class NotifyList<T> : List<T>
    {
        public NotifyList()
        {
        }
    }
}
