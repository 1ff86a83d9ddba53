/*
 * Kriging polynomial choices, from PolyNone (0) to PolyCrossQuad (4).
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingKrigingPolynomType
	{
		PolyNone,
		PolyConst,
		PolyLinear,
		PolyPureQuad,
		PolyCrossQuad
	}
}
