/*
 * Whether the mirror tool works on bodies, faces or components.
 */
namespace OblaLio.UserInterface
{
    public enum MirrorToolMode
    {
        MirrorBodyMode,
        MirrorFaceMode,
        MirrorComponentMode
    }
}
