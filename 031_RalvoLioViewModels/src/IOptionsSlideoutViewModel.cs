namespace RalvoLio.ViewModels
{
    /// <summary>
    /// The options slide-out over the model view: an overlay with nothing of its own beyond the overlay's visibility.
    /// </summary>
    public interface IOptionsSlideoutViewModel : IOverlayBaseViewModel
    {
    }
}
