/*
 * Two index values, 1000001 and 1000002; default(T) is 0, which names neither.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRestartPointIndex : int
	{	// Members:
		kInitialRestartPointIndex = 1000001,
		kSolvedRestartPointIndex = 1000002
	}
}
