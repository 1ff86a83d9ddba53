using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// An interface to manage a custom window in OblaLio.
    /// </summary>
    public interface ICustomWindow : ICustomDockItem
    {
        /// <summary>
        /// These mirror what ICustomWindowHandler's GetRelatedWindow and GetThumbnailWindow return,
        /// which may be null.
        /// </summary>
        IInteractionWindow RelatedWindow { get; }
        IInteractionWindow ThumbnailWindow { get; }
    }
}
