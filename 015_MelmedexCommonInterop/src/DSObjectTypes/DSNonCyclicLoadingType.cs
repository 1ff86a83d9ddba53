/*
 * Three loading kinds, 0 to 2, with pure cyclic loading as 0.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNonCyclicLoadingType : int
	{	// Members:
		kPureCyclicLoading = 0,
		kNonCyclicLoading_HarmInd = 1,
		kNonCyclicLoading_SectorNum = 2
	}
}
