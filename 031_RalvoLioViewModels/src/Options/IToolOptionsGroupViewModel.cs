namespace RalvoLio.ViewModels.Options
{
    using System.Windows.Media;

    /// <summary>
    /// ViewModel associated with a tool options group.
    /// </summary>
    public interface IToolOptionsGroupViewModel : IToolOptionsContainerViewModel
    {
        /// <summary>
        /// Gets or sets the group name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets or sets whether the group is expanded.
        /// </summary>
        bool Expanded { get; set; }

        /// <summary>
        /// Gets the group image source.
        /// </summary>
        ImageSource Image { get; }

        /// <summary>
        /// Gets or sets the group image source key.
        /// </summary>
        string ImageKey { get; }
    }
}
