namespace OblaLio.Pmi
{
    /// <summary>
    /// The kind of font an annotation's text is written in.
    /// </summary>
    public enum FontType
    {
        Default,
        TrueType,
        Stroke,
    }
}
