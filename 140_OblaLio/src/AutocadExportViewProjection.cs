namespace OblaLio
{
    /// <summary>
    /// The view a design is exported to DWG/DXF in; the export options list its values in this
    /// order.
    /// </summary>
    public enum AutocadExportViewProjection
    {
        AsOnScreen,
    }
}
