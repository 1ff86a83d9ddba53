using OblaLio.Geometry;
using OblaLio.Inference;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Null when no coordinates are known.
    /// </summary>
    public interface IProvideUIInformation
    {
        /// <summary>
        /// The known coordinates of the tool
        /// </summary>
        Point3D? Coordinates { get; }
    }
}
