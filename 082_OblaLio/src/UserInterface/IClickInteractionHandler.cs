using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// describes an interaction handler that can accept a click by the user in an interaction context.
    /// </summary>
    public interface IClickInteractionHandler : IMultipleClickInteractionHandler
    {
        /// <summary>
        /// The user has started a click at some point in the context. If they click and drag, StartClick, (possibly) 
        /// multiple times and then EndClick will be called in sequence. If they simply click,
        /// then StartClick is immediately followed by Click.
        /// </summary>
        /// <param name="cursorRay">A ray into the scene indicating where the cursor is pointing.</param>
        void StartClick(ILine cursorRay);

        /// <summary>
        /// The user has clicked at some point in the context. This will always follow a call to StartClick.
        /// </summary>
        /// <param name="cursorRay">A ray into the scene indicating where the cursor is pointing.</param>
        void Click(ILine cursorRay);

        /// <summary>
        /// Gets a value indicating whether the current pick is a click as opposed to a drag.
        /// </summary>
        bool IsClicked { get; }
    }
}
