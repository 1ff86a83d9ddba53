namespace OblaLio.Api.V23
{
    /// <summary>
    /// Whether a workbench import analyses in two or three dimensions, as V19's: the settings'
    /// AnalysisTypeType members in their order (WorkbenchImportOptions maps them). The Melmedex
    /// connector spells them Model2DAnalysis and Model3DAnalysis.
    /// </summary>
    public enum AnalysisType
    {
        Analysis2D,
        Analysis3D,
        Model2DAnalysis = Analysis2D,
        Model3DAnalysis = Analysis3D
    }
}
