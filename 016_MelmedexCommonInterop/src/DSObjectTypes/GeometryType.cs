/*
 * Five values, kNone at 0 and the rest numbered 1 to 4, so the default is kNone.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum GeometryType
	{
		kNone = 0,	
		kPartGeom, 
		kSurfaceGeom, 
		kEdgeGeom,
		kVertexGeom,	
	};
}
