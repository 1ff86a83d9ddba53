using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using RalvoLio.ViewModels.Launcher;
using RalvoLio.ViewModels.Overlay;
using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Root overlay shared by all design windows. Overlays lists every overlay. ActiveOverlays is
    /// documented as holding only the active ones.
    /// </summary>
    public interface IDesignWindowOverlayViewModel : IOverlayBaseViewModel
    {
        /// <summary>
        /// Gets the overlays
        /// </summary>
        ObservableCollection<IOverlayBaseViewModel> Overlays { get; }

        /// <summary>
        /// Gets only the active overlays
        /// </summary>
        ObservableCollection<IOverlayBaseViewModel> ActiveOverlays { get; }
    }
}
