namespace OblaLio
{
    /// <summary>
    /// How solids are exported to DWG/DXF: as AutoCAD solids, or as their hidden-line curves.
    /// </summary>
    public enum AutocadExportSolidsOption
    {
        Solid,
        ExportAllSolidsAsAcadSolids = Solid,
        HLCurves,
    }
}
