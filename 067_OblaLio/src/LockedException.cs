using System;

namespace OblaLio
{
    /// <summary>
    /// Thrown when a change is asked of a locked document or object; the message says which.
    /// </summary>
    public class LockedException : Exception
    {
        public LockedException(string message)
            : base(message)
        {
        }
    }
}
