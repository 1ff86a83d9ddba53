/*
 * Four codes: 0 and 1, then the single-bit values 2 and 4, with no Flags attribute.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum MaterialDampingType
	{
		kMDT_Unknown = 0,
		kMDT_None = 1,
		kMDT_DMPROnly = 0x00000002,
		kMDT_DMPSOnly = 0x00000004
	}
}
