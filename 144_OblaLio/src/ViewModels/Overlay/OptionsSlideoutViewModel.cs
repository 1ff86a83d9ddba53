using Melmedex.Icons.Vector;
using RalvoLio.ViewModels;
using OblaLio.Api.V211;
using OblaLio.UserInterface.PrimaryMenu;

namespace OblaLio.ViewModels.Overlay
{
    /// <inheritdoc/>
    internal class OptionsSlideoutViewModel : OverlayBaseViewModel, IOptionsSlideoutViewModel
    {
    }
}
