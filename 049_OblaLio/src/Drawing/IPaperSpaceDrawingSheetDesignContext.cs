namespace OblaLio.Drawing
{
    /// <summary>
    /// The design context of a sheet in its own paper space; its root part is the sheet's.
    /// </summary>
    public interface IPaperSpaceDrawingSheetDesignContext : IDrawingSheetDesignContext
    {
    }
}
