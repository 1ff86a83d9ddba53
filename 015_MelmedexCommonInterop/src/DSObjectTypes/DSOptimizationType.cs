/*
 * Optimization kinds numbered 1 to 5; default(T) is 0, which names no member.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSOptimizationType : int
	{	// Members:
		kOptimizationTypeTopology = 1,
		kOptimizationTypeLattice = 2,
		kOptimizationTypeLevelSet = 3,
		kOptimizationTypeShape = 4,
		kOptimizationTypeMixableDensity = 5
	}
}
