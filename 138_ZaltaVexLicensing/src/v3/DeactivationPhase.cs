/*
 * Two deactivation phases: CheckPermission is numbered 0 and Commit is numbered 1.
 */
namespace ZaltaVex.Licensing.v3
{
    internal enum DeactivationPhase
    {
        CheckPermission,
        Commit
    }
}
