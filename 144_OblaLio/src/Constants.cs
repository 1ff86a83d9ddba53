namespace OblaLio
{
    /// <summary>
    /// Fixed values the program's panels start from.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The blocking (pre-mesh) panel's quality filters. Hexa quality metrics run from -1 (an
        /// inverted cell) to 1 (a perfect cell), so the sliders and the filters start at that
        /// whole range until the settings' range replaces it.
        /// </summary>
        internal static class BlockingPanel
        {
            public const double MinQualitySlider = -1.0;
            public const double MaxQualitySlider = 1.0;
            public const double DefaultMinQuality = -1.0;
            public const double DefaultMaxQuality = 1.0;
        }
    }
}
