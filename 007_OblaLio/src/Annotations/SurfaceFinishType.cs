/*
 * Whether material removal is undefined, required or prohibited; undefined is zero.
 */
namespace OblaLio.Annotations
{
    public enum SurfaceFinishType
    {
        MaterialRemovalUndefined,
        MaterialRemovalRequired,
        MaterialRemovalProhibited
    }
}
