/*
 * Frequency range is the full range 0 or a manual one 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSProbeSelFreqRangeType : int
	{	// Members:
		kSelFreqRangeTypeFull = 0,
		kSelFreqRangeTypeManual = 1
	}
}
