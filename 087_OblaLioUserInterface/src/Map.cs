using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Keeps one value for each key, read and replaced through Forward.
    /// </summary>
    public class Map<T1, T2>
    {
        private readonly Dictionary<T1, T2> forward = new Dictionary<T1, T2>();

        public IDictionary<T1, T2> Forward => forward;

        public void Add(T1 key, T2 value)
        {
            forward.Add(key, value);
        }

        public bool Remove(T1 key)
        {
            return forward.Remove(key);
        }

        public bool TryGetForward(T1 key, out T2 value)
        {
            return forward.TryGetValue(key, out value);
        }
    }
}
