/*
 * Four path scoping kinds, 0 to 3: points, edge, ray, offset.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPathScopingType : int
	{	// Members:
		kPathScopingTypePoints = 0,
		kPathScopingTypeEdge = 1,
		kPathScopingTypeRay = 2,
		kPathScopingTypeOffset = 3
	}
}
