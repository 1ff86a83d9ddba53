/*
 * Maps the off and on settings to the ints 0 and 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNLADControlAggressiveRemeshing : int
	{	// Members:
		kNLADCtrlAggr_OFF = 0,
		kNLADCtrlAggr_ON = 1
	}
}
