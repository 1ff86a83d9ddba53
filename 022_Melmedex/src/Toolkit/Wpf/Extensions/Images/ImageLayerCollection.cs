using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Melmedex.Toolkit.Wpf.Extensions.Images
{
    /// <summary>
    /// Read-only collection of <see cref="ImageLayerDefinition"/> instances.
    /// </summary>
    public sealed class ImageLayerCollection : ReadOnlyCollection<ImageLayerDefinition>, IEquatable<ImageLayerCollection>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageLayerCollection"/> class.
        /// </summary>
        /// <param name="list">List of layers.</param>
        public ImageLayerCollection(IList<ImageLayerDefinition> list)
            : base(list)
        {
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns><see langword="true" /> if the specified object  is equal to the current object; otherwise, <see langword="false" />.</returns>
        public override bool Equals(object obj)
        {
            // Null or any other type casts to null, which makes the result false.
            return Equals(obj as ImageLayerCollection);
        }

        /// <summary>
        /// Determines whether the specified collection holds the same layers in the same order.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns><see langword="true" /> if both collections hold equal layers in the same order; otherwise, <see langword="false" />.</returns>
        public bool Equals(ImageLayerCollection other)
        {
            if (other == null)
            {
                return false;
            }

            // Order matters, and items are compared through ImageLayerDefinition equality. Two
            // empty collections are equal.
            return this.SequenceEqual(other);
        }

        /// <summary>
        /// Gets the hash code of the collection.
        /// </summary>
        /// <returns>Hash code value, which depends on the list items values.</returns>
        public override int GetHashCode()
        {
            // The hash depends on order, like SequenceEqual. Null items add 0 and an empty
            // collection returns the seed. For example, one item with hash h gives 790894590 *
            // 3517 + h.
            return this.Aggregate(
                790894590,
                (current, item) => (current * 3517) + (object.Equals(item, null) ? 0 : item.GetHashCode()));
        }
    }
}
