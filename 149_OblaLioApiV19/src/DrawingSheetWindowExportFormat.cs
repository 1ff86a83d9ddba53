namespace OblaLio.Api.V19
{
    /// <summary>
    /// The formats a drawing-sheet window exports to.
    /// </summary>
    public enum DrawingSheetWindowExportFormat
    {
        Pdf
    }
}
