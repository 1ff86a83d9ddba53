namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// The owners count from zero, and minus one marks an unknown owner.
/// </summary>
public enum _eAttributeOwner
{
    kUnknownAttributeOwner = -1,
    kMeshObject,
    kNodeObject,
    kElementObject
}
