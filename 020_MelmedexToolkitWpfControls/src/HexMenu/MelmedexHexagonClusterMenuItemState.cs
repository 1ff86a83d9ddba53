namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    /// <summary>
    /// The state a hexagon cluster menu item shows.
    /// Has the same members and order as HexMenuItemState, which the views cast to this type.
    /// </summary>
    public enum MelmedexHexagonClusterMenuItemState
    {
        None,
        Info,
        Warning,
        Error
    }
}
