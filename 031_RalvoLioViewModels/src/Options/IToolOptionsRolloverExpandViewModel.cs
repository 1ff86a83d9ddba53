namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Shared structure for <see cref="shared:RalvoLio.Controls.Options.Controls.ToolOptionsRolloverExpandWrapPanel" /> and <see cref="shared:Controls.ToolOptionsRolloverExpandWrapPanel" />.
    /// </summary>
    public interface IToolOptionsRolloverExpandViewModel
    {
        /// <summary>
        /// Gets the "persistent" content.
        /// </summary>
        IToolOptionsContainerViewModel Persistent { get; }

        /// <summary>
        /// Gets the "expandable" content.
        /// </summary>
        IToolOptionsContainerViewModel Expandable { get; }

        /// <summary>
        /// Gets or sets the expanded state.
        /// </summary>
        bool Expanded { get; set; }
    }
}
