using System;

namespace Melmedex.Toolkit.Wpf.Images
{
    /// <summary>
    /// The corners of a stacked image's main layer that are cut out to hold corner badges.
    /// Flags: several corners are combined with |.
    /// </summary>
    [Flags]
    public enum StackedImageCutoutLocations
    {
        /// <summary>No corner is cut out.</summary>
        None = 0,

        /// <summary>The top-left corner.</summary>
        TopLeft = 1,

        /// <summary>The top-right corner.</summary>
        TopRight = 2,

        /// <summary>The bottom-left corner.</summary>
        BottomLeft = 4,

        /// <summary>The bottom-right corner.</summary>
        BottomRight = 8,
    }
}
