using System.Collections.ObjectModel;
using System.Windows.Media;

namespace RalvoLio.ViewModels.Launcher
{
    /// <summary>
    /// Interface representing a tile viewmodel for the LauncherControl.
    /// </summary>
    public interface ILauncherTileViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets or sets the title text.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Gets or sets the hint text.
        /// </summary>
        string Hint { get; set; }

        /// <summary>
        /// Gets or sets the tile image.
        /// </summary>
        ImageSource Image { get; set; }

        /// <summary>
        /// Gets or sets the icon image.
        /// </summary>
        ImageSource Icon { get; set; }

        /// <summary>
        /// Gets or sets the badge image.
        /// </summary>
        ImageSource Badge { get; set; }

        /// <summary>
        /// Gets or sets the description text.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the collection of options for this tile.
        /// </summary>
        ObservableCollection<ILauncherTileOptionViewModel> Checks { get; set; }

        /// <summary>
        /// Launches the default command for this tile.
        /// </summary>
        void Launch();
    }
}
