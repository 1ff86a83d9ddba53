namespace RalvoLio.ViewModels.Options
{
    using System.Windows.Media;

    /// <summary>
    /// ViewModel associated with the tool options image control.
    /// </summary>
    public interface IToolOptionsImageViewModel : IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets or sets the image source.
        /// </summary>
        ImageSource Image { get; }

        /// <summary>
        /// Gets or sets the image key.
        /// </summary>
        string ImageKey { get; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        double? Width { get; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        double? Height { get; }
    }
}
