using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Image indices used to represent an object which is sometimes visible and sometimes hidden
    /// </summary>
    [Serializable]
    public struct DisplayImage
    {
        /// <summary>
        /// Readonly fields keep the value immutable, so its hash cannot change while it is used as
        /// a key.
        /// </summary>
        private readonly int imageWhenVisible;
        private readonly int imageWhenHidden;

        /// <summary>
        /// Constructs a new DisplayImage
        /// </summary>
        /// <param name="imageWhenVisible">The image to show when the objected is visible</param>
        /// <param name="imageWhenHidden">The image to show when the object is hidden</param>
        public DisplayImage(int imageWhenVisible, int imageWhenHidden)
        {
            this.imageWhenVisible = imageWhenVisible;
            this.imageWhenHidden = imageWhenHidden;
        }

        /// <summary>
        /// The image to show when the objected is visible
        /// </summary>
        public int ImageWhenVisible
        {
            get { return imageWhenVisible; }
        }

        /// <summary>
        /// The image to show when the object is hidden
        /// </summary>
        public int ImageWhenHidden
        {
            get { return imageWhenHidden; }
        }

        /// <summary>
        /// Compares two DisplayImage objects
        /// </summary>
        /// <param name="a">The first DisplayImage</param>
        /// <param name="b">The second DisplayImage</param>
        /// <returns>True if the objects are identical, false if they are not</returns>
        public static bool operator ==(DisplayImage a, DisplayImage b) { return a.Equals(b); }

        /// <summary>
        /// Compares two DisplayImage objects
        /// </summary>
        /// <param name="a">The first DisplayImage</param>
        /// <param name="b">The second DisplayImage</param>
        /// <returns>True if the objects are different, false if they are the same</returns>
        public static bool operator !=(DisplayImage a, DisplayImage b) { return !a.Equals(b); }

        /// <summary>
        /// Compares the DisplayImage to another
        /// </summary>
        /// <param name="other">The other DisplayImage</param>
        /// <returns>True if the DisplayImages are equal, false otherwise</returns>
        public bool Equals(DisplayImage other)
        {
            // Both numbers must match exactly, with no range check, so negative values compare
            // like any others.
            return other.imageWhenVisible == imageWhenVisible && other.imageWhenHidden == imageWhenHidden;
        }

        /// <summary>
        /// Checks if an object is equal to the DisplayImage
        /// </summary>
        /// <param name="obj">The other object</param>
        /// <returns>True if obj is a DisplayImage and is equal to the current object</returns>
        public override bool Equals(object obj)
        {
            // A null or an object of another type returns false; the cast runs only after the type
            // check passes, so it cannot throw.
            return obj is DisplayImage && Equals((DisplayImage)obj);
        }

        /// <summary>
        /// Gets the hash code of the DisplayImage
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked lets the multiply wrap instead of throwing under checked builds. The
                // 397 factor makes field order matter: visible 2, hidden 5 gives 794 ^ 5 = 799,
                // but visible 5, hidden 2 gives 1985 ^ 2 = 1987.
                return (imageWhenVisible * 397) ^ imageWhenHidden;
            }
        }
    }
}
