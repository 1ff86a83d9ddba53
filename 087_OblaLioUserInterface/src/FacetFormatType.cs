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
        Binary = STL,
        // The export's spellings: the Fluent facet output (.msh) and the OpenVDB output.
        MixLog = MSH,
        VDB = OpenVDB
    }
}
