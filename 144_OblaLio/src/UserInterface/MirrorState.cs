/*
 * Whether the mirror tool is selecting its plane or the objects to mirror.
 */
namespace OblaLio.UserInterface
{
    internal enum MirrorState
    {
        SelectingMirrorPlane,
        SelectingObjectsToMirror
    }
}
