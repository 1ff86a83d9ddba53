using System;
using System.Threading;

namespace OblaLio
{
    /// <summary>
    /// Holds the one instance of <typeparamref name="T"/>, created on first use through its
    /// parameterless constructor, which may be private so that nothing else creates one.
    /// </summary>
    public static class Singleton<T> where T : class
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    T created = (T)Activator.CreateInstance(typeof(T), true);
                    Interlocked.CompareExchange(ref instance, created, null);
                }
                return instance;
            }
        }
    }
}
