/*
 * Axes and axis combinations are coded 0 to 6, kWorldTotal is 7 (one past them) and none is -99,
 * so a default of 0 reads as kWorldXAxis, not none.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum NormalOrientationType
	{
		kWorldNormalOrientationNone = -99,
		kWorldXAxis = 0,
		kWorldYAxis = 1,
		kWorldZAxis = 2,
		kWorldXYAxis = 3,
		kWorldXZAxis = 4,
		kWorldYZAxis = 5,
		kWorldXYZAxis = 6,
		kWorldTotal = 7
	}
}
