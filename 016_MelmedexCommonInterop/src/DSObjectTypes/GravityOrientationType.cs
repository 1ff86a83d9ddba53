/*
 * Six axis directions coded 0 to 5: even values are positive axes, odd values negative.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum GravityOrientationType
	{
		gPosWorldXAxis = 0,
		gNegWorldXAxis = 1,
		gPosWorldYAxis = 2,
		gNegWorldYAxis = 3,
		gPosWorldZAxis = 4,
		gNegWorldZAxis = 5
	}
}
