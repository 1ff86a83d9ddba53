/*
 * Load changes on restart: none 0, tabular data 1, SFE command 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRestartLoadModType : int
	{	// Members:
		kRestartLoadModTypeNone = 0,
		kRestartLoadModTypeTabularData = 1,
		kRestartLoadModTypeSFECommand = 2
	}
}
