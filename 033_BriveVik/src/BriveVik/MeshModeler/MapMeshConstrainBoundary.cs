/*
 * Declares the two-valued choice of whether a map mesh constrains its boundary.
 */
namespace BriveVik.MeshModeler
{
	public enum MapMeshConstrainBoundary
	{
		No  =  0,
		Yes =  1,
	}
}
