using System.Collections.Generic;

namespace OblaLio.Collections
{
    public static class EmptyList<T>
    {
        /// <summary>
        /// One shared zero-length list per T; as an array its Add, Insert and Remove throw
        /// NotSupportedException, so callers cannot change it.
        /// </summary>
        public static readonly IList<T> Default = new T[0];
    }
}
