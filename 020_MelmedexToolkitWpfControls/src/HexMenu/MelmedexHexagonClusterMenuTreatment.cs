namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    /// <summary>
    /// How a hexagon cluster menu shows: as a menu or as a button.
    /// </summary>
    public enum MelmedexHexagonClusterMenuTreatment
    {
        Menu,
        Button
    }
}
