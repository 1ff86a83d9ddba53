using System;

namespace OblaLio.SpecialResultsFoundation
{
    /// <summary>
    /// Helpers on any object reference.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Runs the action on the object when there is one (not null), as after an "as" cast or a lookup that may
        /// give nothing; a null object does nothing.
        /// </summary>
        public static void IfObject<T>(this T obj, Action<T> action) where T : class
        {
            if (obj != null)
                action(obj);
        }
    }
}
