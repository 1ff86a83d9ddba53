namespace Melmedex.Toolkit.Common.Extensions.Attributes
{
    using System;

    /// <summary>
    /// CursorHotspotAttribute.
    /// </summary>
    public class CursorHotspotAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:CursorHotspotAttribute"/> class.
        /// </summary>
        /// <param name="x">X value.</param>
        /// <param name="y">Y value.</param>
        public CursorHotspotAttribute(double x, double y)
        {
            // The hotspot is stored as given, with no range check against the cursor size.
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// Gets the X value.
        /// </summary>
        public double X { get; }

        /// <summary>
        /// Gets the Y value.
        /// </summary>
        public double Y { get; }
    }
}
