namespace OblaLio.Pmi
{
    /// <summary>
    /// The unit a dimension's value is shown in; Default is the document's.
    /// </summary>
    public enum DimensionUnit
    {
        Default,
    }
}
