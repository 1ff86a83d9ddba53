namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Caller kinds from zero in order.
/// </summary>
public enum _eMeshCallerType
{
    kMesher,
    kGraphics,
    kSolver,
    kLinearMesher
}
