namespace OblaLio.Api.V17
{
    /// <summary>
    /// The formats a drawing-sheet window exports to (as V19's).
    /// </summary>
    public enum DrawingSheetWindowExportFormat
    {
        Pdf
    }
}
