/*
 * Event arguments carrying a single value of any type, exposed read-only through Subject.
 */
using System;

namespace OblaLio
{
    public class SubjectEventArgs<T> : EventArgs
    {
        private readonly T subject;
        public SubjectEventArgs(T subject)
        {
            this.subject = subject;
        }
        
        public T Subject
        {
            get { return this.subject; }
        }
    }
}
