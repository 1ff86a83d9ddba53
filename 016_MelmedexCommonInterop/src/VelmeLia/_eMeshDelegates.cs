namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares delegate codes starting at 1, so kCleanMesh is 2 and 0 names no member.
/// </summary>
public enum _eMeshDelegates
{
    kUpdateNode = 1,
    kCleanMesh
}
