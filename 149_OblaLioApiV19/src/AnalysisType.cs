namespace OblaLio.Api.V19
{
    /// <summary>
    /// Whether a workbench import analyses in two or three dimensions; the settings' AnalysisTypeType
    /// members in their order (WorkbenchImportOptions maps them).
    /// </summary>
    public enum AnalysisType
    {
        Analysis2D,
        Analysis3D
    }
}
