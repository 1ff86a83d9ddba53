namespace OblaLio.UserInterface
{
    /// <summary>
    /// Formats for facet output.
    /// </summary>
    public enum FacetFormatType
    {
        STL,

        MSH,

        OpenVDB,
        Binary = STL
    }
}
