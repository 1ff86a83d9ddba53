namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Starts at 1, so kCleanMesh is 2.
/// </summary>
public enum _eMeshDelegates
{
    kUpdateNode = 1,
    kCleanMesh
}
