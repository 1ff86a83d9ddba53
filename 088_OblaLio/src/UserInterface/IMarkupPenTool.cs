namespace OblaLio.UserInterface
{
    /// <summary>
    /// The markup tool that draws pen strokes drawn freehand over the window. While it runs, it is the window's selection post
    /// filter, so picks do not change the selection.
    /// </summary>
    public interface IMarkupPenTool : IMarkupTool, ISelectionPostFilter
    {
    }
}
