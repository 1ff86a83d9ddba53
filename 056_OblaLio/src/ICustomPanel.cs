namespace OblaLio
{
    /// <summary>
    /// An interface to manage a custom panel in OblaLio: add-in content docked beside the main window's own
    /// panels, made by IApplication.CreateCustomPanel.
    /// </summary>
    public interface ICustomPanel : ICustomDockItem
    {
    }
}
