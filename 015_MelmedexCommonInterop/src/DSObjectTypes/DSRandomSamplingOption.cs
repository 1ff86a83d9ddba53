/*
 * Random sampling option: all 0, multiple 1, single 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRandomSamplingOption : int
	{	// Members:
		kRandomSampling_All = 0,
		kRandomSampling_Multiple = 1,
		kRandomSampling_Single = 2
	}
}
