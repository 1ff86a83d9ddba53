using System;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// The images to show when an item is visible, and when it is hidden.
    /// </summary>
    [Serializable]
    public struct DisplayImage
    {
        /// <summary>
        /// Both fields are readonly, so the hash code cannot change while the value sits in a hash
        /// set. default(DisplayImage) has both indices at 0.
        /// </summary>
        private readonly int imageWhenVisible;

        private readonly int imageWhenHidden;

        /// <summary>
        /// Indicates the images to show when an item is visible, and when it is hidden.
        /// </summary>
        /// <param name="imageWhenVisible">Index of the image to show when visible.</param>
        /// <param name="imageWhenHidden">Index of the image to show when hidden.</param>
        public DisplayImage(int imageWhenVisible, int imageWhenHidden)
        {
            this.imageWhenVisible = imageWhenVisible;
            this.imageWhenHidden = imageWhenHidden;
        }

        /// <summary>
        /// Index of the image to show when visible.
        /// </summary>
        public int ImageWhenVisible { get { return this.imageWhenVisible; } }

        /// <summary>
        /// Index of the image to show when hidden.
        /// </summary>
        public int ImageWhenHidden { get { return this.imageWhenHidden; } }

        /// <summary>
        /// Determines whether the specified <see cref="DisplayImage"/>s are equal.
        /// </summary>
        /// <param name="a">The DisplayImage to compare to <paramref name="b"/>.</param>
        /// <param name="b">The DisplayImage to compare to <paramref name="a"/>.</param>
        /// <returns><see langword="true"/> if the specified <see cref="DisplayImage"/>s are equal; <see langword="false"/> otherwise.</returns>
        public static bool operator ==(DisplayImage a, DisplayImage b)
        {
            // Both operators go through Equals, so all comparisons agree.
            return a.Equals(b);
        }

        /// <summary>
        /// Determines whether the specified <see cref="DisplayImage"/>s are different.
        /// </summary>
        /// <param name="a">The DisplayImage to compare to <paramref name="b"/>.</param>
        /// <param name="b">The DisplayImage to compare to <paramref name="a"/>.</param>
        /// <returns><see langword="true"/> if the specified <see cref="DisplayImage"/>s are different; <see langword="false"/> otherwise.</returns>
        public static bool operator !=(DisplayImage a, DisplayImage b)
        {
            return !a.Equals(b);
        }

        /// <summary>
        /// Determines whether the current <see cref="DisplayImage"/> is equal to the specified <paramref name="other"/>
        /// <see cref="DisplayImage"/>.
        /// </summary>
        /// <param name="other">The DisplayImage to compare to the current DisplayImage.</param>
        /// <returns><see langword="true"/> if the specified <see cref="DisplayImage"/> is equal to the current DisplayImage; <see langword="false"/> otherwise.</returns>
        public bool Equals(DisplayImage other)
        {
            // Both indices must match, and their positions count, so swapping visible and hidden
            // gives a different value.
            return other.imageWhenVisible == this.imageWhenVisible &&
                other.imageWhenHidden == this.imageWhenHidden;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="DisplayImage"/>.
        /// </summary>
        /// <param name="obj">The object to compare to the current DisplayImage.</param>
        /// <returns><see langword="true"/> if the specified <see cref="object"/> is equal to the current DisplayImage; <see langword="false"/> otherwise.</returns>
        public override bool Equals(object obj)
        {
            // A null or any other boxed type gives false rather than throwing.
            return obj is DisplayImage && this.Equals((DisplayImage)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns> A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal values always hash alike. Multiplying
            // by 397 keeps swapped pairs apart: (2, 5) gives 794 ^ 5 = 799, while (5, 2) gives
            // 1985 ^ 2 = 1987. In the default unchecked context, large indices wrap around instead
            // of throwing.
            return (this.imageWhenVisible * 397) ^ this.imageWhenHidden;
        }
    }
}
