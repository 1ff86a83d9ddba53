namespace Melmedex.Common.Interop.DSObjects
{
    public class _ScopedMeshCommitPauseClass
    {
    }
}
