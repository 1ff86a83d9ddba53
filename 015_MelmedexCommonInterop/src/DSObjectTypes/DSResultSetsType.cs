/*
 * Result set mode: auto 0 or manual 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSResultSetsType : int
	{	// Members:
		kRST_Auto = 0,
		kRST_Manual = 1
	}
}
