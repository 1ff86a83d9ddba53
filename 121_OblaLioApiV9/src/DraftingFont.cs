/*
 * Holds the two font names offered as drafting fonts, as read-only static strings.
 */
#pragma warning disable 1591

namespace OblaLio.Api.V9
{
    public static class DraftingFont
    {
        public static readonly string Asme = "OblaLio ASME CB";
        public static readonly string Iso = "OblaLio ISO CB";
    }
}

#pragma warning restore 1591
