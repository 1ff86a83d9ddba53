namespace OblaLio.Api.V23
{
    /// <summary>
    /// The formats a drawing-sheet window exports to.
    /// </summary>
    public enum DrawingSheetWindowExportFormat
    {
        Pdf
    }
}
