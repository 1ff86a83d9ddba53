/*
 * Two explicit codes, kAbsolute at 0 and kRelative at 1, so the default is kAbsolute.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum ResultRelativityType
	{
		kAbsolute = 0,
		kRelative = 1
	}
}
