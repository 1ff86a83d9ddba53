namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares four caller kinds, numbered 0 (kMesher) to 3 (kLinearMesher).
/// </summary>
public enum _eMeshCallerType
{
    kMesher,
    kGraphics,
    kSolver,
    kLinearMesher
}
