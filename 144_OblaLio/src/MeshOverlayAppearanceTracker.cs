using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The meshing module's tracker of the overlay appearances it puts on meshed bodies and faces,
    /// so they can be cleared and the earlier overlays given back.
    /// </summary>
    internal class MeshOverlayAppearanceTracker : OverlayAppearanceTracker
    {
    }
}
