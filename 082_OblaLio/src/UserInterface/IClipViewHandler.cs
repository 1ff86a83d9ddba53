using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Provides an interface for querying clip view state and setting it.
    /// Used by PasteGraphicsCommand and CopyGraphicsCommand.
    /// </summary>
    public interface IClipViewHandler
    {
        /// <summary>
        /// Gets whether the clip view radius was set by the user.
        /// </summary>
        bool IsClipViewSet { get; }

        /// <summary>
        /// Gets the clip view frame.
        /// </summary>
        /// <returns>Clip view frame that has been adjusted by the implementer to work with OblaLio.</returns>
        IFrame GetClipViewFrame();

        /// <summary>
        /// Gets the clip view radius.
        /// </summary>
        /// <param name="adjust">If true, adjust the radius by the frame's Y scale factor.</param>
        /// <returns>Clip view radius that has been adjusted by the implementer to work with OblaLio.</returns>
        double GetClipViewRadius(bool adjust);
    }
}
