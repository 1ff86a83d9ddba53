using System;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// A simple struct to tell you which images to use when something is visible or invisible.
    /// </summary>
    [Serializable]
    public struct DisplayImage
    {
        /// <summary>
        /// Both fields are set only by the constructor, so an instance never changes after it is
        /// created.
        /// </summary>
        private readonly int imageWhenVisible;
        private readonly int imageWhenHidden;

        /// <summary>
        /// Constructs a structure containing images.
        /// </summary>
        /// <param name="imageWhenVisible">Image to use when the item is visible.</param>
        /// <param name="imageWhenHidden">Image to use when the item is invisible.</param>
        public DisplayImage(int imageWhenVisible, int imageWhenHidden)
        {
            this.imageWhenVisible = imageWhenVisible;
            this.imageWhenHidden = imageWhenHidden;
        }

        /// <summary>
        /// Read only - Considered the built in image index for a visible item.
        /// </summary>
        /// <value>
        /// The image when visible.
        /// </value>
        public int ImageWhenVisible
        {
            get { return imageWhenVisible; }
        }

        /// <summary>
        /// Read only - Considered the built in image index for an invisible item.
        /// </summary>
        /// <value>
        /// The image when hidden.
        /// </value>
        public int ImageWhenHidden
        {
            get { return imageWhenHidden; }
        }

        /// <summary>
        /// Determines whether the specified <see cref="DisplayImage"/> instances are considered equal.
        /// </summary>
        /// <param name="a">The first image to compare.</param>
        /// <param name="b">The second image to compare.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="DisplayImage"/> is equal to the other instance; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(DisplayImage a, DisplayImage b)
        {
            return a.Equals(b);
        }

        /// <summary>
        /// Determines whether the specified <see cref="DisplayImage"/> instances are not considered equal.
        /// </summary>
        /// <param name="b">The second image to compare.</param>
        /// <param name="a">The first image to compare.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="DisplayImage"/> is not equal to the other instance; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(DisplayImage a, DisplayImage b)
        {
            return !a.Equals(b);
        }

        /// <summary>
        /// Determines whether the specified <see cref="DisplayImage"/> is equal to this instance.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified <see cref="DisplayImage"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        /// <param name="other">DisplayImage to compare to this instance.</param>
        public bool Equals(DisplayImage other)
        {
            // Two instances are equal only when both image indices match.
            return other.imageWhenVisible == this.imageWhenVisible && other.imageWhenHidden == this.imageWhenHidden;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        /// <param name="obj">Object to compare to this instance.</param>
        public override bool Equals(object obj)
        {
            // Returns false for null and for any object that is not a DisplayImage.
            return obj is DisplayImage && this.Equals((DisplayImage)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Unchecked lets large indices wrap around instead of throwing on overflow.
            unchecked
            {
                // The multiplication happens before the XOR. For example, visible 2 and hidden 5
                // give 794 ^ 5 = 799.
                return this.imageWhenVisible*397 ^ this.imageWhenHidden;
            }
        }
    }
}
