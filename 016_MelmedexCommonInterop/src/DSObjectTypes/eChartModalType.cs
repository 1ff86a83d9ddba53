/*
 * Two single-bit codes, 1 and 2, with none at zero, so default(eChartModalType) has no name.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum eChartModalType
	{
		kChartModalBar = 0x00000001,
		kChartModalRootLocus = 0x00000002
	}
}
