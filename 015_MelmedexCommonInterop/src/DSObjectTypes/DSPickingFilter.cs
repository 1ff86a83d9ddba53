/*
 * Picking filters take single bits 1 to 16 and can be ORed; 0 is the unknown filter.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPickingFilter : int
	{	// Members:
		kDSUnkownFilter = 0,
		kDSBodyFilter = 1,
		kDSFaceFilter = 2,
		kDSEdgeFilter = 4,
		kDSVertexFilter = 8,
		kDSPickPointFilter = 16
	}
}
