using System.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An image that a snapshot overlay handler (ISnapshotOverlayHandler) has GraphicsScene draw
    /// over a snapshot: at X, Y in the snapshot's pixels, overlays of lower Z first. The scene
    /// disposes the image once it is drawn.
    /// </summary>
    public class SnaphotOverlayInfo
    {
        public Image Image;

        public int X;

        public int Y;

        public int Z;
    }
}
