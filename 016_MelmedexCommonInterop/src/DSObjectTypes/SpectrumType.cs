/*
 * Three explicit codes 0 to 2, with kSPECTRUM_NONE at 0 as the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum SpectrumType
	{
		kSPECTRUM_NONE = 0,
		kSPECTRUM_SINGLE = 1,
		kSPECTRUM_MULTIPLE = 2
	}
}
