/*
 * Tries to get overlay info for a scene snapshot of the given pixel width and height.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface ISnapshotOverlayHandler
    {
        bool TryGetSnapshotOverlay(GraphicsScene scene, int snapshotWidth, int snapshotHeight, out SnaphotOverlayInfo overlayInfo);
    }
}
