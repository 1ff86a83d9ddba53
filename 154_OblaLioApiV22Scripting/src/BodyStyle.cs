namespace OblaLio.Api.V22
{
    /// <summary>
    /// The display style of a design body, as V23's.
    /// </summary>
    public enum BodyStyle
    {
        Opaque,
        Transparent,
        Metal,
        Default
    }
}
