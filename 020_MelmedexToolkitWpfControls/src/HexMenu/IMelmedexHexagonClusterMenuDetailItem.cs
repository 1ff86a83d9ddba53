namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    /// <summary>
    /// An item of a <see cref="MelmedexHexagonClusterMenu"/> that can show a detail: its data context is the detail's.
    /// </summary>
    public interface IMelmedexHexagonClusterMenuDetailItem
    {
        /// <summary>
        /// Gets or sets the data context of the item.
        /// </summary>
        object DataContext { get; set; }
    }
}
