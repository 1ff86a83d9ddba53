using System;

namespace OblaLio
{
    /// <summary>
    /// Names one property a BOM column can show: the name of its <see cref="BomColumnCategory"/>
    /// and the property's name within that category.
    /// </summary>
    public sealed class BomColumnPropertyProxy : IComparable<BomColumnPropertyProxy>, IEquatable<BomColumnPropertyProxy>
    {
        private readonly string categoryName;
        private readonly string name;

        /// <summary>
        /// Initializes a new instance of the <see cref="BomColumnPropertyProxy"/> class.
        /// </summary>
        /// <param name="categoryName">The name of the category the property belongs to.</param>
        /// <param name="name">The property's name within the category.</param>
        public BomColumnPropertyProxy(string categoryName, string name)
        {
            this.categoryName = categoryName;
            this.name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BomColumnPropertyProxy"/> class for the
        /// category the given proxy names.
        /// </summary>
        public BomColumnPropertyProxy(BomColumnCategoryProxy categoryProxy, string name)
            : this(categoryProxy?.Name, name)
        {
        }

        /// <summary>
        /// Gets the name of the category the property belongs to.
        /// </summary>
        public string CategoryName => categoryName;

        /// <summary>
        /// Gets the property's name within its category.
        /// </summary>
        public string Name => name;

        /// <summary>
        /// Gets the <see cref="BomColumnCategory"/> registered under <see cref="CategoryName"/>, or
        /// null when the name is not registered.
        /// </summary>
        public BomColumnCategory Category
        {
            get
            {
                if (categoryName == null)
                    return null;
                return BomColumnCategory.Categories.TryGetValue(categoryName, out BomColumnCategory value) ? value : null;
            }
        }

        /// <summary>
        /// Gets the title of the property as the UI shows it: the category's title for the name,
        /// else the name itself.
        /// </summary>
        public string UserVisibleTitle
        {
            get
            {
                var category = Category;
                string userVisibleTitle;
                if (category != null && category.TryGetColumnUserVisibleTitleByName(name, out userVisibleTitle))
                    return userVisibleTitle;
                return name;
            }
        }

        /// <inheritdoc />
        public override string ToString() => string.Format("{0}", UserVisibleTitle);

        /// <summary>
        /// Orders by category (as <see cref="BomColumnCategoryProxy"/> does), then by title.
        /// </summary>
        public int CompareTo(BomColumnPropertyProxy other)
        {
            if (ReferenceEquals(this, other))
                return 0;
            // A null other sorts after this proxy.
            if (other is null)
                return -1;
            int result = new BomColumnCategoryProxy(categoryName).CompareTo(new BomColumnCategoryProxy(other.categoryName));
            if (result != 0)
                return result;
            return string.Compare(UserVisibleTitle, other.UserVisibleTitle, StringComparison.CurrentCulture);
        }

        /// <inheritdoc />
        public bool Equals(BomColumnPropertyProxy other)
        {
            if (ReferenceEquals(this, other))
                return true;
            if (other is null)
                return false;
            return categoryName == other.categoryName && name == other.name;
        }

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is BomColumnPropertyProxy other && Equals(other);

        /// <inheritdoc />
        public override int GetHashCode() => ((categoryName?.GetHashCode() ?? 0) * 397) ^ (name?.GetHashCode() ?? 0);
    }
}
