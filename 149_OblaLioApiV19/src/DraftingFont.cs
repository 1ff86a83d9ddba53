/*
 * Two read-only font name strings, one for ASME and one for ISO.
 */
namespace OblaLio.Api.V19
{
    public static class DraftingFont
    {
        public static readonly string Asme = "OblaLio ASME CB";
        public static readonly string Iso = "OblaLio ISO CB";
    }
}
