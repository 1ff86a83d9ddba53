/*
 * Four remeshing gradient settings, 0 to 3, each member name ending in the same digit as its
 * value.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNonlinearAdaptivityControlsRemeshingGradientType : int
	{
		kDSNonlinearAdaptivityControls_RemeshingGradientVal0 = 0,
		kDSNonlinearAdaptivityControls_RemeshingGradientVal1 = 1,
		kDSNonlinearAdaptivityControls_RemeshingGradientVal2 = 2,
		kDSNonlinearAdaptivityControls_RemeshingGradientVal3 = 3
	}
}
