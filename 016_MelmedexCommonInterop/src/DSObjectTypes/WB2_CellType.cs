/*
 * Five explicit cell codes 0 to 4, so the default is kCellUnknown.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum WB2_CellType
	{
		kCellUnknown	= 0,
		kCellModel	= 1,
		kCellSetup = 2,
		kCellSolution = 3,
		kCellResults = 4
	}
}
