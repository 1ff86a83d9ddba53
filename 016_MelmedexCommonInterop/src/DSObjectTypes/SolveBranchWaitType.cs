/*
 * Three explicit codes 0 to 2, so the default is kReturnWhenOperationComplete.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum SolveBranchWaitType
	{
		kReturnWhenOperationComplete = 0,
		kReturnImmediately = 1,
		kLetUserPreferencesDecide = 2
	}
}
