/*
 * Material removal requirement of a surface finish, as returned by ISurfaceFinish.Type.
 */
namespace OblaLio.Api.V19
{
    public enum SurfaceFinishType
    {
        MaterialRemovalUndefined,
        MaterialRemovalRequired,
        MaterialRemovalProhibited
    }
}
