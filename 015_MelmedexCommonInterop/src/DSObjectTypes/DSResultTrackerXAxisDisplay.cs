/*
 * Tracker x axis shows time values 0 or cumulative iterations 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSResultTrackerXAxisDisplay : int
	{	// Members:
		kTimeValues = 0,
		kCumulativeIterationValues = 1
	}
}
