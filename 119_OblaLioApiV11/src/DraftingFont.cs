namespace OblaLio.Api.V11;

/// <summary>
/// Names of drafting fonts that can be passed to SetFontName.
/// </summary>
public static class DraftingFont
{
    /// <summary>
    /// Licensed font used for drafting views and notes in ASME mode.
    /// </summary>
    /// <remarks>Can be used to embed notes in a document.</remarks>
    public static readonly string Asme = "OblaLio ASME CB";

    /// <summary>
    /// Licensed font used for drafting views and notes in ISO mode.
    /// </summary>
    /// <remarks>Can be used to embed notes in a document.</remarks>
    public static readonly string Iso = "OblaLio ISO CB";
}
