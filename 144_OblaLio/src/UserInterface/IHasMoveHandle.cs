/*
 * Supplies a center point and a frame, both read-only.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal interface IHasMoveHandle
    {
        Point3D Center { get; }
        IFrame Frame { get; }
    }
}
