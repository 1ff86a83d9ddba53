namespace OblaLio.Api.V23 {
    using System;
    using System.Collections.Generic;
    using OblaLio.Api.V23;
    using Geometry = OblaLio.Api.V23.Geometry;
    
    /// <summary>
    /// <para>Object of this type can be constructed from both single object and
    ///    collection of objects.</para>
    /// </summary>
    public class OneOrMany<T> where T : class {
        
        /// <summary>
        /// <para>Returns collection of objects.</para>
        /// </summary>
        public System.Collections.Generic.ICollection<T> Collection { get; private set; }
        
        /// <summary>
        /// A null item gives an empty collection, not a collection holding a null.
        /// </summary>
        private OneOrMany(T item) {
            if ((null == item)) {
                this.Collection = OblaLio.Collections.EmptyCollection<T>.Default;
            }
            else {
                // Wraps the item in a one-element array.
                System.Collections.Generic.ICollection<T> collection = new T[1] {
                        item};
                this.Collection = collection;
            }
        }
        
        private OneOrMany(System.Collections.Generic.ICollection<T> items) {
            // Keeps the caller's collection itself, not a copy, so later changes to it show
            // through Collection.
            this.Collection = (null != items) ? items : OblaLio.Collections.EmptyCollection<T>.Default;
        }
        
        /// <summary>
        /// <para>Implicit conversion from object to OneOrMany object.</para>
        /// </summary>
        /// <param name="item">Collection object.</param>
        /// <remarks>This implicit conversion does not preserve identity. This means
        ///   that for any object x (possibly null), the expression x==(OneOrMany(x))
        ///   does not hold.</remarks>
        public static implicit operator OneOrMany<T>(T item) {
            return new OneOrMany<T>(item);
        }
        
        /// <summary>
        /// <para>Implicit conversion from object collection to OneOrMany object.</para>
        /// </summary>
        /// <param name="items">Collection object.</param>
        /// <remarks>This implicit conversion does not preserve identity. This means
        ///   that for any object x (possibly null), the expression x==(OneOrMany(x))
        ///   does not hold.</remarks>
        public static implicit operator OneOrMany<T>(T[] items) {
            return new OneOrMany<T>(items);
        }
        
        /// <summary>
        /// <para>Implicit conversion from object collection to OneOrMany object.</para>
        /// </summary>
        /// <param name="items">Collection object.</param>
        /// <remarks>This implicit conversion does not preserve identity. This means
        ///   that for any object x (possibly null), the expression x==(OneOrMany(x))
        ///   does not hold.</remarks>
        public static implicit operator OneOrMany<T>(System.Collections.Generic.List<T> items) {
            return new OneOrMany<T>(items);
        }
    }
    
    internal static class OneOrManyHelper {
        
        /// <summary>
        /// Also treats a null OneOrMany as empty, so callers never get a null collection.
        /// </summary>
        public static System.Collections.Generic.ICollection<T> ToCollection<T>(this OblaLio.Api.V23.OneOrMany<T> some) where T : class {
            if ((some == null)) {
                return OblaLio.Collections.EmptyCollection<T>.Default;
            }
            return some.Collection;
        }

        /// <summary>
        /// The list as a OneOrMany, for the calls that take one.
        /// </summary>
        public static OblaLio.Api.V23.OneOrMany<T> AsOneOrMany<T>(this System.Collections.Generic.List<T> items) where T : class {
            return items;
        }
    }
}
