/*
 * Four outcome kinds, 0 to 3, with unknown as 0.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSOutcomeType : int
	{	// Members:
		kOTUnknown = 0,
		kOTNoResults = 1,
		kOTResultsRange = 2,
		kOTAllResults = 3
	}
}
