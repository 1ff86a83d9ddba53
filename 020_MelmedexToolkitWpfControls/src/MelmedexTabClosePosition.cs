namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Where a tab control shows its close button: nowhere, on each tab item, on the group box, or on the window.
    /// </summary>
    public enum MelmedexTabClosePosition
    {
        None,
        TabItem,
        GroupBox,
        Window
    }
}
