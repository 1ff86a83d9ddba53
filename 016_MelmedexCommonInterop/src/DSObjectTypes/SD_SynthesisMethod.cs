/*
 * Two explicit codes, FFT at 0 and HARMO at 1, so the default is FFT.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum SD_SynthesisMethod
	{
		FFT = 0,
		HARMO = 1
	}
}
