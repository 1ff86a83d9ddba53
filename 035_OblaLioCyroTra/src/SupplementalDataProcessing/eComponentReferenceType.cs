namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    /// <summary>
    /// The kind of component that owns an attribute, as written to the stream; 0 stands for an
    /// owner that is neither. The values are stored, so never renumber them.
    /// </summary>
    public enum eComponentReferenceType
    {
        Unknown = 0,
        Assembly = 1,
        Part = 2
    }
}
