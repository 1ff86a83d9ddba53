using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Allows a command handle to indicate whether it can be anchored.
    /// </summary>
    public interface ICustomHandle
    {
        /// <summary>
        /// Gets whether the handle can be anchored.
        /// </summary>
        bool CanAnchor { get; }
    }
}
