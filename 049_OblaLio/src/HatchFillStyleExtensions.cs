namespace OblaLio
{
    /// <summary>
    /// What a section fill style means for the hatch cosmetics of a cross-section.
    /// </summary>
    public static class HatchFillStyleExtensions
    {
        /// <summary>
        /// True when the style draws no hatch lines at all (None); a hatched or solid fill is drawn.
        /// </summary>
        public static bool IsIgnoreHatchLines(this HatchFillStyle style)
        {
            return style == HatchFillStyle.None;
        }
    }
}
