/*
 * Attribute owner kinds: mesh, node and element, with -1 for unknown.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eAttributeOwner
	{
		kUnknownAttributeOwner = -1,
		kMeshObject = 0,
		kNodeObject = 1,
		kElementObject = 2,
	}
}
