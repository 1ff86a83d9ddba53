namespace OblaLio
{
    /// <summary>What an image exported from a drawing window shows.</summary>
    public enum DrawingExportImageContent
    {
        Scene,
        DrawingSheetOnly,
        CurrentView,
    }
}
