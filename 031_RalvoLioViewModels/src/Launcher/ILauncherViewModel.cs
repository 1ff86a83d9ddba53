using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels.Launcher
{
    /// <summary>
    /// The launcher screen. Each tile in Tiles runs its own default command through Launch.
    /// </summary>
    public interface ILauncherViewModel:IBaseViewModel
    {
        /// <summary>
        /// Gets the templates that the launcher can access and run.
        /// </summary>
        ObservableCollection<ILauncherTileViewModel> Tiles { get; }
    }
}
