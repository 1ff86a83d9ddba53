/*
 * Calls its delegate once, on the first read of Value, caches the result and drops the delegate.
 * As a struct, each copy taken before that first read evaluates on its own, and a default instance
 * returns default(T).
 */
using System;

namespace OblaLio
{
    //Lazy implementation of Func<T>.
    public struct Evaluate<T>
    {
        private GetValue<T> getValue;
        private T value;

        public Evaluate(GetValue<T> getValue)
        {
            Argument.IsNotNull("getValue", getValue);
            this.getValue = getValue;
            value = default(T);
        }

        public T Value
        {
            get
            {
                if (getValue != null)
                {
                    value = getValue();
                    getValue = null;
                }
                return value;
            }
        }
    }
}
