/*
 * Direct (1) or coordinate-system (2) transform; 0 names no member.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPartTransformDefineByType : int
	{	// Members:
		kDSDirectTransform = 1,
		kDSCoordinateSystemTransform = 2
	}
}
