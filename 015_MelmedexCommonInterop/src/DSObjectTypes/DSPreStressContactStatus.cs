/*
 * Contact status choices 0 to 3, with unknown as 0 and the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPreStressContactStatus : int
	{	// Members:
		kPreStressContactUnknown = 0,
		kPreStressContactTrueStatus = 1,
		kPreStressContactForceSticking = 2,
		kPreStressContactForceBonded = 3
	}
}
