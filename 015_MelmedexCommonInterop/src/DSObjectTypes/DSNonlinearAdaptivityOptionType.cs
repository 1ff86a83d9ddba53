/*
 * Mesh quality options 0 to 4; values are sequential, not bit flags, so the combined option is its
 * own member 4 rather than 1 | 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNonlinearAdaptivityOptionType : int
	{	// Members:
		kDSNonlinearAdaptivityOption_Undefined = 0,
		kDSNonlinearAdaptivityOption_Skewness = 1,
		kDSNonlinearAdaptivityOption_Shape = 2,
		kDSNonlinearAdaptivityOption_JacobianRatio = 3,
		kDSNonlinearAdaptivityOption_SkewnessAndJacobianRatio = 4
	}
}
