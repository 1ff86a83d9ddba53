namespace Melmedex.Toolkit.Common.Extensions.Attributes
{
    using System;

    /// <summary>
    /// CursorSizeAttribute.
    /// </summary>
    public class CursorSizeAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:CursorSizeAttribute"/> class.
        /// </summary>
        /// <param name="width">Width value.</param>
        /// <param name="height">Height value.</param>
        public CursorSizeAttribute(double width, double height)
        {
            // The size is stored as given. Zero and negative values are not rejected.
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Gets the width value.
        /// </summary>
        public double Width { get; }

        /// <summary>
        /// Gets the height value.
        /// </summary>
        public double Height { get; }
    }
}
