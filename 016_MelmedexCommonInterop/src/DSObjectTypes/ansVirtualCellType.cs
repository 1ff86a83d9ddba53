/*
 * Three lowercase-named codes 0 to 2, so the default is automatic.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum ansVirtualCellType
	{
		automatic	= 0,
		manual	= 1,
		repair	= 2
	}
}
