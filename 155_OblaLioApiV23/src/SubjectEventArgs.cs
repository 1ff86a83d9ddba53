using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Event data carrying the API object the event is about (a command, a document, a window).
    /// Serializable, so it crosses add-in domain boundaries by value, as in V9 and V19.
    /// </summary>
    [Serializable]
    public class SubjectEventArgs<T> : EventArgs
    {
        private readonly T subject;

        public SubjectEventArgs(T subject)
        {
            this.subject = subject;
        }

        /// <summary>The object the event is about.</summary>
        public T Subject
        {
            get { return subject; }
        }
    }
}
