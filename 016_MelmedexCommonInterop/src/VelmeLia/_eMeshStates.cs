namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares five mesh states; kUnknownMeshState is 0 and is therefore the default value.
/// </summary>
public enum _eMeshStates
{
    kUnknownMeshState,
    kMeshedAndRefined,
    kFullyMeshed,
    kFaceMeshSeed,
    kPreparedToMesh
}
