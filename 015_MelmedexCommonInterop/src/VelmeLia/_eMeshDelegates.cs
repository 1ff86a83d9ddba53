/*
 * Delegate kinds with the values 1 and 2; neither is 0, the default of the type.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMeshDelegates
    {
        kUpdateNode = 1,
        kCleanMesh = 2
    }
}
