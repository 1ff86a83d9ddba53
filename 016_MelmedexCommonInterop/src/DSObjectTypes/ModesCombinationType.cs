/*
 * Four explicit codes 0 to 3, with kMODES_COMBINATION_NONE at 0 as the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum ModesCombinationType
	{
		kMODES_COMBINATION_NONE = 0,
		kMODES_COMBINATION_SRSS = 1,
		kMODES_COMBINATION_CQC = 2,
		kMODES_COMBINATION_ROSE = 3
	}
}
