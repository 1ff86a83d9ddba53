namespace OblaLio.Api.V13
{
    using System.Collections.Generic;
    using Collections = OblaLio.Collections;

    /// <summary>
    /// Convenience class that smooths over implicit and explicit casts and
    /// also adapts these types to the internal types from the traditional API.
    ///
    /// As an example, there are several methods defined as follows:
    /// <code>
    /// public void ExampleMethod(OneOrMany&lt;Scene.Part&gt; foo) { ... }
    /// public void ExampleMethod(OneOrMany&lt;Scene.IDesignBody&gt; foo) { ... }
    /// public void ExampleMethod(OneOrMany&lt;Scene.Trixel&gt; foo) { ... }
    /// </code>
    /// 
    /// These methods may then be called in any of the following ways without
    /// having to call .ToArray() first:
    /// <code>
    /// ExampleMethod(part);
    /// ExampleMethod(designBody);
    /// ExampleMethod(trixel);
    /// ExampleMethod(list); where type of list is List&lt;Scene.Part&gt;
    /// ExampleMethod(list); where type of list is List&lt;Scene.IDesignBody&gt;
    /// ExampleMethod(list); where type of list is List&lt;Scene.Trixel&gt;
    /// </code>
    /// </summary>
    public class OneOrMany<T> where T : class
    {
        /// <summary>
        /// Gets the collection. Guaranteed to be non-null.
        /// </summary>
        public ICollection<T> Collection { get; private set; }

        private OneOrMany(T item)
        {
            // A null item becomes an empty collection, not a collection holding null, so
            // Collection is never null and holds no null from this path.
            Collection = item != null ? new T[] { item } : Collections.EmptyCollection<T>.Default;
        }

        private OneOrMany(ICollection<T> items)
        {
            // Null arrays or lists become the shared empty collection. A non-null argument is kept
            // by reference, so later changes to the caller's list show through Collection.
            Collection = items ?? Collections.EmptyCollection<T>.Default;
        }

        /// <summary>
        /// Implicitly convert a T into OneOrMany&lt;T;&gt;.
        /// </summary>
        public static implicit operator OneOrMany<T>(T item)
        {
            return new OneOrMany<T>(item);
        }

        /// <summary>
        /// Implicitly convert an array of T into OneOrMany&lt;T;&gt;.
        /// </summary>
        public static implicit operator OneOrMany<T>(T[] items)
        {
            return new OneOrMany<T>(items);
        }

        /// <summary>
        /// Implicitly convert a List&lt;T;&gt; into OneOrMany&lt;T;&gt;.
        /// </summary>
        public static implicit operator OneOrMany<T>(List<T> items)
        {
            return new OneOrMany<T>(items);
        }
    }

    static class OneOrManyHelper
    {
        public static ICollection<T> ToCollection<T>(this OneOrMany<T> some)
            where T : class
        {
            // Also covers a null OneOrMany reference, which happens when null is passed where the
            // implicit conversions are not applied.
            return some == null ? Collections.EmptyCollection<T>.Default : some.Collection;
        }
    }
}
