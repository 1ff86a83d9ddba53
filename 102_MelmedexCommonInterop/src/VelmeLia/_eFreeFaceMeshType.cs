/*
 * Free face mesh types: all triangle 0, quad and triangle 1, all quad 2.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eFreeFaceMeshType
	{
		kFreeFaceMeshTypeAllTri = 0,
		kFreeFaceMeshTypeQuadTri = 1,
		kFreeFaceMeshTypeAllQuad = 2
	}; 
}
