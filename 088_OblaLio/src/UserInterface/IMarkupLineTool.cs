namespace OblaLio.UserInterface
{
    /// <summary>
    /// The markup tool that draws straight lines over the window. While it runs, it is the window's selection post
    /// filter, so picks do not change the selection.
    /// </summary>
    public interface IMarkupLineTool : IMarkupTool, ISelectionPostFilter
    {
    }
}
