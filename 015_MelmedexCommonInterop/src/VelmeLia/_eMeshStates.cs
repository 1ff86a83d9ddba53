namespace Melmedex.Common.Interop.VelmeLia
{
    /// <summary>
    /// Zero marks an unknown state; valid states run 1 to 4.
    /// </summary>
    public enum _eMeshStates
    {
        kUnknownMeshState = 0,
        kMeshedAndRefined = 1,
        kFullyMeshed = 2,
        kFaceMeshSeed = 3,
        kPreparedToMesh = 4
    }
}
