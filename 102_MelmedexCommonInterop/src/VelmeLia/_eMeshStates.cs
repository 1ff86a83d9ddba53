/*
 * Mesh states from unknown 0 to prepared to mesh 4.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eMeshStates
	{
		kUnknownMeshState = 0,
		kMeshedAndRefined,
		kFullyMeshed,
		kFaceMeshSeed,
		kPreparedToMesh
	}; 
}
