using Melmedex.Icons.Vector;
using RalvoLio.ViewModels;
using Microsoft.Practices.ServiceLocation;
using OblaLio.Api.V211;
using OblaLio.UserInterface.PrimaryMenu;

namespace OblaLio.ViewModels.Overlay
{
    /// <inheritdoc/>
    internal class OptionsSlideoutViewModel : OverlayBaseViewModel, IOptionsSlideoutViewModel
    {
    }
}
