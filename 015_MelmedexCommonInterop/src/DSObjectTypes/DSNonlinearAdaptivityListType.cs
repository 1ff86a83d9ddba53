/*
 * Three listing scopes, 0 to 2: none, all, or the current component.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNonlinearAdaptivityListType : int
	{	// Members:
		kDSNonlinearAdaptivityList_None = 0,
		kDSNonlinearAdaptivityList_All = 1,
		kDSNonlinearAdaptivityList_CurrentComponent = 2
	}
}
