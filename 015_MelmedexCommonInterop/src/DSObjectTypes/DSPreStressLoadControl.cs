/*
 * Five load-keeping choices, 0 to 4, from keeping all at 0 to keeping none at 4.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPreStressLoadControl : int
	{	// Members:
		kPreStressDSLoadControl_AllKeep = 0,
		kPreStressDSLoadControl_InerKeep = 1,
		kPreStressDSLoadControl_ParKeep = 2,
		kPreStressDSLoadControl_DZeroKeep = 3,
		kPreStressDSLoadControl_NoKeep = 4
	}
}
