using System.Windows;

namespace Melmedex.Toolkit.Wpf.Images
{
    /// <summary>
    /// Provides the component resource keys for use with the icon color overrides.
    /// </summary>
    public static class BrushKeys
    {
        /// <summary>
        /// Identifies the <see cref="ComponentResourceKey"/> for the <see cref="Icons.IconPrimaryBrushKey"/> resource.
        /// </summary>
        public readonly static ComponentResourceKey IconPrimaryBrushKey = new(typeof(BrushKeys), "IconPrimaryBrushKey");

        /// <summary>
        /// Identifies the <see cref="ComponentResourceKey"/> for the <see cref="Icons.IconPrimaryShadowBrushKey"/> resource.
        /// </summary>
        public readonly static ComponentResourceKey IconPrimaryShadowBrushKey = new(typeof(BrushKeys), "IconPrimaryShadowBrushKey");

        /// <summary>
        /// Identifies the <see cref="ComponentResourceKey"/> for the <see cref="Icons.IconAccentBrushKey"/> resource.
        /// </summary>
        public readonly static ComponentResourceKey IconAccentBrushKey = new(typeof(BrushKeys), "IconAccentBrushKey");

        /// <summary>
        /// Identifies the <see cref="ComponentResourceKey"/> for the <see cref="Icons.IconAccentShadowBrushKey"/> resource.
        /// </summary>
        public readonly static ComponentResourceKey IconAccentShadowBrushKey = new(typeof(BrushKeys), "IconAccentShadowBrushKey");

        /// <summary>
        /// Identifies the <see cref="ComponentResourceKey"/> for the <see cref="Icons.IconSecondAccentBrushKey"/> resource.
        /// </summary>
        public readonly static ComponentResourceKey IconSecondAccentBrushKey = new(typeof(BrushKeys), "IconSecondAccentBrushKey");

        /// <summary>
        /// Identifies the <see cref="ComponentResourceKey"/> for the <see cref="Icons.IconSecondAccentShadowBrushKey"/> resource.
        /// </summary>
        public readonly static ComponentResourceKey IconSecondAccentShadowBrushKey = new(typeof(BrushKeys), "IconSecondAccentShadowBrushKey");
    }
}
