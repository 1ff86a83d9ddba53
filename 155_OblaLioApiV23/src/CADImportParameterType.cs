namespace OblaLio.Api.V23
{
    /// <summary>
    /// Which CAD parameters a workbench import takes: the three public states of the settings'
    /// four, as V19's (WorkbenchImportOptions reads Dependent and Both as All, and writes All as
    /// Dependent). The Melmedex connector spells them after what they import: no parameter,
    /// the independent ones, and all (linked to the workbench).
    /// </summary>
    public enum CADImportParameterType
    {
        None,
        Independent,
        All,
        NoImportParameter = None,
        IndependentParameter = Independent,
        LinkedParameter = All
    }
}
