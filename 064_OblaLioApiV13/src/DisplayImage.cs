using System;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Identifies the image to use for a particular display style and visibility.
    /// </summary>
    [Serializable]
    public struct DisplayImage
    {
        /// <summary>
        /// The fields are readonly, so a value never changes after construction. The default value
        /// has both identifiers at zero.
        /// </summary>
        private readonly int imageWhenVisible;
        private readonly int imageWhenHidden;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayImage"/> structure.
        /// </summary>
        /// <param name="imageWhenVisible">The image to use when visible.</param>
        /// <param name="imageWhenHidden">The image to use when hidden.</param>
        public DisplayImage(int imageWhenVisible, int imageWhenHidden)
        {
            this.imageWhenVisible = imageWhenVisible;
            this.imageWhenHidden = imageWhenHidden;
        }

        /// <summary>
        /// The identifier of the image to use when the display style is visible.
        /// </summary>
        public int ImageWhenVisible
        {
            get { return this.imageWhenVisible; }
        }

        /// <summary>
        /// The identifier of the image to use when the display style is hidden.
        /// </summary>
        public int ImageWhenHidden
        {
            get { return this.imageWhenHidden; }
        }

        /// <summary>
        /// Returns a value indicating whether two instances of <see cref="DisplayImage"/> are equal.
        /// </summary>
        /// <param name="a">The first instance.</param>
        /// <param name="b">The second instance.</param>
        /// <returns>True if they are equal, false if they are not.</returns>
        public static bool operator ==(DisplayImage a, DisplayImage b)
        {
            return a.Equals(b);
        }

        /// <summary>
        /// Returns a value indicating whether two instances of <see cref="DisplayImage"/> are unequal.
        /// </summary>
        /// <param name="a">The first instance.</param>
        /// <param name="b">The second instance.</param>
        /// <returns>True if they are unequal, false if they are equal.</returns>
        public static bool operator !=(DisplayImage a, DisplayImage b)
        {
            // This is defined through Equals so that == and != never disagree.
            return !a.Equals(b);
        }

        /// <summary>
        /// Returns a value indicating whether this instance of <see cref="DisplayImage"/> is equal to another instance.
        /// </summary>
        /// <param name="other">The other instance.</param>
        /// <returns>True if they are equal, false if they are not.</returns>
        public bool Equals(DisplayImage other)
        {
            // Both identifiers must match. GetHashCode reads the same two fields, so equal values
            // always hash alike.
            return other.imageWhenVisible == this.imageWhenVisible && other.imageWhenHidden == this.imageWhenHidden;
        }

        /// <summary>
        /// Returns a value indicating whether this instance of <see cref="DisplayImage"/> is equal to an object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>True if they are equal, false if they are not.</returns>
        public override bool Equals(object obj)
        {
            // Null or any other type returns false. A boxed DisplayImage is unboxed and compared
            // field by field.
            return obj is DisplayImage && Equals((DisplayImage)obj);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so this is (visible * 397) ^ hidden. The
            // multiplier keeps swapped pairs apart: (1, 2) gives 397 ^ 2 = 399, while (2, 1) gives
            // 794 ^ 1 = 795. Overflow wraps silently in the default unchecked context.
            return this.imageWhenVisible * 397 ^ this.imageWhenHidden;
        }

    }
}
