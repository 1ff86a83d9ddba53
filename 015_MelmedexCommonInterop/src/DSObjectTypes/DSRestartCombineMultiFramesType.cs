/*
 * Combining multiple frames is program controlled 0, yes 1 or no 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRestartCombineMultiFramesType : int
	{	// Members:
		kRestartCombineMultiFramesProgramControlled = 0,
		kRestartCombineMultiFramesYes = 1,
		kRestartCombineMultiFramesNo = 2
	}
}
