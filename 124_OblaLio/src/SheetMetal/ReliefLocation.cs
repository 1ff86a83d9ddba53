/*
 * Where a relief lies: Start, End, or Unknown, the zero default.
 */
namespace OblaLio.SheetMetal
{
	public enum ReliefLocation
	{
		Unknown = 0,
		Start,
		End
	}
}
