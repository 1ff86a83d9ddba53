namespace OblaLio.Api.V23
{
	/// <summary>
	/// Whether an action applies to one drawing-sheet window or all of them (as V13's).
	/// </summary>
	public enum DrawingSheetBatch
	{
		SingleWindow,
		AllWindows
	}
}
