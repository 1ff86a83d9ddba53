namespace OblaLio.Api.V23
{
    /// <summary>
    /// Contains string constants defining the names of the OblaLio TrueType fonts
    /// that can be used to create glyphs for the various drafting symbols.
    /// </summary>
    public static class DraftingFont
    {
        /// <summary>
        /// Symbols based on ASME standards
        /// </summary>
        public static readonly string Asme = "OblaLio ASME CB";

        /// <summary>
        /// Symbols based on ISO standards
        /// </summary>
        public static readonly string Iso = "OblaLio ISO CB";
    }
}
