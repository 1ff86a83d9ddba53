namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Zero is an unknown state.
/// </summary>
public enum _eMeshStates
{
    kUnknownMeshState,
    kMeshedAndRefined,
    kFullyMeshed,
    kFaceMeshSeed,
    kPreparedToMesh
}
