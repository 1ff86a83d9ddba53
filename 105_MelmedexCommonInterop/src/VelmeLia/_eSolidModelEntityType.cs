namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Vertex, edge, face and volume take the values 0 to 3.
/// </summary>
public enum _eSolidModelEntityType
{
    kVertexEntity,
    kEdgeEntity,
    kFaceEntity,
    kVolumeEntity
}
