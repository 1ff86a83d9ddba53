using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Images
{
    /// <summary>
    /// Defines a struct that holds the primary, accent and secondaried colors for an icon override.
    /// </summary>
    public struct IconColorOverride
    {
        /// <summary>
        /// Gets or sets the color of the primary color channel.
        /// </summary>
        public Brush PrimaryColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the primary shadow color channel.
        /// </summary>
        public Brush PrimaryShadowColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the accent color channel.
        /// </summary>
        public Brush AccentColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the accent shadow color channel.
        /// </summary>
        public Brush AccentShadowColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the second accent color channel.
        /// </summary>
        public Brush SecondAccentColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the second accent shadow color channel.
        /// </summary>
        public Brush SecondAccentShadowColor { get; set; }
    }
}
