/*
 * Five pass or fail outcomes, 0 to 4; unknown is 4, not 0.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPassFailResult : int
	{	// Members:
		DS_FAIL_BELOW = 0,
		DS_FAIL_ABOVE = 1,
		DS_PASS_BELOW = 2,
		DS_PASS_ABOVE = 3,
		DS_UNKNOWN = 4
	}
}
