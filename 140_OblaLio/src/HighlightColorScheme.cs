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
        Primary = 4
    }
}
