namespace OblaLio
{
    public enum HighlightColorScheme
    {
        /// <summary>
        /// Classic is 0, so an unset value means Classic, not Default.
        /// </summary>
        Classic = 0,
        Default = 1,
        Custom = 2,
        Precise = Default,
        ThinTransparent = 3,
        /// <summary>
        /// The drawing code's spellings of the classic scheme: one fixed highlight colour, front
        /// and back, instead of a tint of the face or layer colour.
        /// </summary>
        Original = Classic,
        Uniform = Classic,
        /// <summary>
        /// The mesh highlight's spellings of the classic scheme: fixed highlight colour fields
        /// instead of a tint of the mesh's own colour.
        /// </summary>
        Theme = Classic,
        SelectGlow = Classic,
        /// <summary>
        /// Highlights in the primary selection colours (the next value).
        /// </summary>
        Primary = 4,
        /// <summary>
        /// 087 GraphicsScene's spellings: VisualStudio and OldColor the classic scheme (one fixed
        /// highlight colour for both tones; the old edge drawing), BodyColors the default tint of the
        /// body's colour, Preselect and Alternative the primary highlight colours.
        /// </summary>
        VisualStudio = Classic,
        OldColor = Classic,
        BodyColors = Default,
        Preselect = Primary,
        Alternative = Primary,
        /// <summary>
        /// The white theme: fixed hint colours at half the alpha, no per-face colour overrides.
        /// </summary>
        HintColors = 5,
        /// <summary>
        /// The dark theme (the intersect tool pre-selects in it with the preselect style): the next value.
        /// </summary>
        Dark = 6,
        // The split body tool's scheme of darker regions on a dark background: its own, the next value.
        DarkerRegionsDarkBackground = 7
    }
}
