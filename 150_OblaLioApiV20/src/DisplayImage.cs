/*
 * Immutable value pairing one integer image for the visible state and one for the hidden state.
 * Both operators, both Equals overloads and GetHashCode rest on the same two-field comparison, so
 * instances are equal exactly when both integers match.
 */
using System;

namespace OblaLio.Api.V20
{
    [Serializable]
    public struct DisplayImage
    {
        private readonly int imageWhenVisible;
        private readonly int imageWhenHidden;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayImage"/> structure.
        /// </summary>
        public DisplayImage(int imageWhenVisible, int imageWhenHidden)
        {
            this.imageWhenVisible = imageWhenVisible;
            this.imageWhenHidden = imageWhenHidden;
        }

        public int ImageWhenVisible
        {
            get
            {
                return imageWhenVisible;
            }
        }

        public int ImageWhenHidden
        {
            get
            {
                return imageWhenHidden;
            }
        }

        public static bool operator ==(DisplayImage a, DisplayImage b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(DisplayImage a, DisplayImage b)
        {
            return !a.Equals(b);
        }

        public bool Equals(DisplayImage other)
        {
            return other.imageWhenVisible == imageWhenVisible && other.imageWhenHidden == imageWhenHidden;
        }

        public override bool Equals(object obj)
        {
            // A null or any other type returns false before the unboxing cast runs.
            return obj is DisplayImage && Equals((DisplayImage)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = imageWhenVisible;
                // Multiplying by 397 before the XOR keeps swapped pairs apart: (1,2) gives 399 and
                // (2,1) gives 795. Unchecked lets the product wrap instead of throwing.
                result = (result * 397) ^ imageWhenHidden;
                return result;
            }
        }
    }
}
