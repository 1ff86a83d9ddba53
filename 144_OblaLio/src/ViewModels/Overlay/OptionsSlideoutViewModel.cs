using RalvoLio.ViewModels;

namespace OblaLio.ViewModels.Overlay
{
    /// <inheritdoc/>
    internal class OptionsSlideoutViewModel : OverlayBaseViewModel, IOptionsSlideoutViewModel
    {
    }
}
