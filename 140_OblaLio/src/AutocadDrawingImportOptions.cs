namespace OblaLio
{
    /// <summary>
    /// Where an imported DWG/DXF drawing goes: mapped by the user's layer mapping, asked each
    /// time, into the 3D model, onto a drawing sheet, or into several places.
    /// </summary>
    public enum AutocadDrawingImportOptions
    {
        CustomMapping,
        Ask,
        ImportInto3DModel,
        IntoDesignWindow = ImportInto3DModel,
        ImportOntoDrawingSheet,
        IntoDrawingSheet = ImportOntoDrawingSheet,
        Multiple,
    }
}
