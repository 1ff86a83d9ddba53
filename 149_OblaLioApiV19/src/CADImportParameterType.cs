namespace OblaLio.Api.V19
{
    /// <summary>
    /// Which CAD parameters a workbench import takes: the three public states of the settings'
    /// four (WorkbenchImportOptions reads Dependent and Both as All, and writes All as Dependent).
    /// </summary>
    public enum CADImportParameterType
    {
        None,
        Independent,
        All
    }
}
