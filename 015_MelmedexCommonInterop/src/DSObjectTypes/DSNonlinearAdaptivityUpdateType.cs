/*
 * Ways to define adaptivity updates, 0 to 3; the value 3 of All equals 1 | 2, the bitwise union of
 * the recurrence-rate and spaced-points values.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNonlinearAdaptivityUpdateType : int
	{	// Members:
		kDSNonlinearAdaptivityUpdateDefineBy_Undefined = 0,
		kDSNonlinearAdaptivityUpdateDefineBy_RecurrenceRate = 1,
		kDSNonlinearAdaptivityUpdateDefineBy_SpacedPoints = 2,
		kDSNonlinearAdaptivityUpdateDefineBy_All = 3
	}
}
