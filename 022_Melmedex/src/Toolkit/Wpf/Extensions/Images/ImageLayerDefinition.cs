using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

using Melmedex.Toolkit.Common.Extensions;

namespace Melmedex.Toolkit.Wpf.Extensions.Images
{
    /// <summary>
    /// Defines an image that compose a layer from a sprite.
    /// </summary>
    public sealed class ImageLayerDefinition : IEquatable<ImageLayerDefinition>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageLayerDefinition"/> class.
        /// </summary>
        /// <param name="key">Image key.</param>
        /// <param name="location">Location in the source image.</param>
        /// <param name="size">Size in the source image.</param>
        /// <param name="clip">Clip function for this layer image.</param>
        public ImageLayerDefinition(object key, Point location, Size size, Func<Size, Geometry> clip)
            : this(key, location, size)
        {
            // ClipLocations stays null with this constructor.
            Clip = clip;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageLayerDefinition"/> class.
        /// </summary>
        /// <param name="key">Image key.</param>
        /// <param name="location">Location in the source image.</param>
        /// <param name="size">Size in the source image.</param>
        /// <param name="clip">Clip function for this layer image.</param>
        /// <param name="clipValues">Values used in clip function.</param>
        public ImageLayerDefinition(object key, Point location, Size size, Func<Size, Geometry> clip, Enum clipValues)
            : this(key, location, size)
        {
            Clip = clip;
            ClipLocations = clipValues;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageLayerDefinition"/> class.
        /// </summary>
        /// <param name="key">Image key.</param>
        /// <param name="location">Location in the source image.</param>
        /// <param name="size">Size in the source image.</param>
        public ImageLayerDefinition(object key, Point location, Size size)
        {
            // When this constructor is called directly, Clip and ClipLocations both stay null.
            ImageKey = key;
            Location = location;
            Size = size;
        }

        /// <summary>
        /// Gets the bit map location in this image.
        /// </summary>
        public Point Location { get; }

        /// <summary>
        /// Gets the bit map size in this image.
        /// </summary>
        public Size Size { get; }

        /// <summary>
        /// Gets the image key.
        /// </summary>
        public object ImageKey { get; }

        /// <summary>
        /// Gets the clip function for this image layer.
        /// </summary>
        public Func<Size, Geometry> Clip { get; }

        /// <summary>
        /// Gets the enum of clip values.
        /// </summary>
        public Enum ClipLocations { get; }

        /// <summary>
        /// Override ToString function of this object.
        /// </summary>
        /// <returns>New string describing this instance.</returns>
        public override string ToString()
        {
            // N2 formats each coordinate with two decimals. For example, key 5 at (10, 20) with
            // size 32x32 and a clip gives "(5 10.00,20.00 32.00,32.00 clipped)". The list
            // separator comes from the current culture.
            return $"({ImageKey} {Location:N2} {Size:N2}{(Clip != null ? " clipped" : string.Empty)})";
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns><see langword="true" /> if the specified object  is equal to the current object; otherwise, <see langword="false" />.</returns>
        public override bool Equals(object obj)
        {
            // Null or any other type casts to null, which makes the result false.
            return Equals(obj as ImageLayerDefinition);
        }

        /// <summary>
        /// Determines whether the specified layer has the same location, size, image key and clip function.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns><see langword="true" /> if both layers are equal; otherwise, <see langword="false" />.</returns>
        public bool Equals(ImageLayerDefinition other)
        {
            if (other == null)
            {
                return false;
            }

            // ImageKey is compared with object.Equals, so equal boxed values or equal strings match.
            // Clip is compared by its method only: delegates to the same
            // method on different targets count as equal, and two null clips are equal.
            // ClipLocations is not compared.
            return Location.X.IsEqualTo(other.Location.X)
                && Location.Y.IsEqualTo(other.Location.Y)
                && object.Equals(ImageKey, other.ImageKey)
                && Size.Width.IsEqualTo(other.Size.Width)
                && Size.Height.IsEqualTo(other.Size.Height)
                && Clip?.Method == other.Clip?.Method;
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>Hash code value, which depends on the values of the location, size and type of image.</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                int hash = 1353038598;
                hash = (hash * -1521134295) + Location.GetHashCode();
                hash = (hash * -1521134295) + Size.GetHashCode();
                // A null key hashes to 0 through the default comparer.
                hash = (hash * -1521134295) + EqualityComparer<object>.Default.GetHashCode(ImageKey);
                // A null Clip hashes to 0.
                hash = (hash * -1521134295) + (Clip?.Method?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }
}
