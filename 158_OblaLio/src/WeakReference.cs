using System;
using System.Runtime.Serialization;

namespace OblaLio
{
    /// <summary>
    /// A weak reference typed by its target: <see cref="Target"/> reads as null once the target has
    /// been collected, and <see cref="WeakReference.IsAlive"/> says whether it still lives.
    /// </summary>
    [Serializable]
    public class WeakReference<T> : WeakReference
        where T : class
    {
        public WeakReference()
            : base(null)
        {
        }

        public WeakReference(T target)
            : base(target)
        {
        }

        protected WeakReference(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public new T Target
        {
            get { return base.Target as T; }
            set { base.Target = value; }
        }
    }
}
