namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks a tool that selects (144 SelectionTool): the scene draws transform handles and keeps the light
    /// selection pass while it is active.
    /// </summary>
    public interface ISelectionTool
    {
    }
}
