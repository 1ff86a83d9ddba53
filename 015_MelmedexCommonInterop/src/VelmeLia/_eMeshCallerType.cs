/*
 * Identifies the caller: mesher is 0, graphics is 1, solver is 2, linear mesher is 3.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMeshCallerType
    {
        kMesher,
        kGraphics,
        kSolver,
        kLinearMesher
    }
}
