using System;
using System.ComponentModel;

namespace OblaLio
{
    /// <summary>
    /// Provides a way of getting a Proxy for a <see cref="BomColumnCategory"/> based on an instance's
    /// <see cref="BomColumnCategory.Name"/> property.
    /// </summary>
    [TypeConverter(typeof(BomColumnCategoryProxyConverter))]
    public sealed class BomColumnCategoryProxy : IComparable<BomColumnCategoryProxy>, IEquatable<BomColumnCategoryProxy>
    {
        private readonly string name;

        /// <summary>
        /// Initializes a new instance of the <see cref="BomColumnCategoryProxy"/> class.
        /// </summary>
        /// <param name="name">The name associated with a specific <see cref="BomColumnCategory"/>.</param>
        public BomColumnCategoryProxy(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Gets the <see cref="BomColumnCategory"/> associated with the underlying property value.
        /// </summary>
        public BomColumnCategory Category
        {
            get
            {
                // The lookup runs on every access, so results follow the current contents of
                // Categories. Null means the name is not registered.
                return BomColumnCategory.Categories.TryGetValue(name, out BomColumnCategory value) ? value : null;
            }
        }

        /// <summary>
        /// Gets the underlying property value.
        /// </summary>
        public string Name => name;

        /// <summary>
        /// Gets a version of the <see cref="BomColumnCategory"/>'s name suitable for the UI.
        /// </summary>
        public string UserVisibleTitle
        {
            get
            {
                try
                {
                    // A name with no registered category makes Category null, and the exception
                    // this raises is caught so the raw name is shown instead.
                    return Category.UserVisibleTitle;
                }
                catch (Exception)
                {
                    return name;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether property values that match this category are exclusive.
        /// </summary>
        public bool ArePropertyValuesExclusive
        {
            get
            {
                var category = Category;
                // An unregistered name counts as exclusive, while IsSingleton treats it as not
                // singleton.
                return category is null || category.ArePropertyValuesExclusive;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this category is a singleton category.
        /// </summary>
        public bool IsSingleton
        {
            get
            {
                var category = Category;
                return category != null && category.IsSingleton;
            }
        }

        /// <summary>
        /// Gets the default <see cref="BomColumnPropertyProxy"/> of the category.
        /// </summary>
        public BomColumnPropertyProxy DefaultPropertyProxy
        {
            get
            {
                var category = Category;
                return category?.DefaultPropertyProxy;
            }
        }

        /// <inheritdoc />
        public override string ToString() => string.Format("{0}", name);

        /// <inheritdoc />
        public int CompareTo(BomColumnCategoryProxy other)
        {
            if (ReferenceEquals(this, other))
            {
                return 0;
            }

            // A null other sorts after this proxy.
            if (other is null)
            {
                return -1;
            }

            // Two proxies whose names both resolve to no category give null here and are then
            // ordered by name.
            if (ReferenceEquals(Category, other.Category))
            {
                return Category is null ? string.CompareOrdinal(name, other.name) : 0;
            }

            // Proxies with no registered category sort after those that have one.
            if (Category is null)
            {
                return 1;
            }

            if (other.Category is null)
            {
                return -1;
            }

            return Category.CompareTo(other.Category);
        }

        /// <inheritdoc />
        public bool Equals(BomColumnCategoryProxy other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            // Equality and the hash depend only on the name, never on whether it resolves to a
            // category.
            return name == other.name;
        }

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is BomColumnCategoryProxy other && Equals(other);

        /// <inheritdoc />
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
    }
}
